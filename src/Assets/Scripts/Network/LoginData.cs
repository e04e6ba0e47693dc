/*
 * Parses the login response. '&' splits it into sections: 'key;value' pairs give the login flag
 * and the next call number, followed by up to four asset bundle address blocks loaded into
 * separate AssetBundleAddress objects. Only the first block is exposed.
 */
using System;

public class LoginData{

	private bool _isLogin;
	private int _nextCall = -1;
	private AssetBundleAddress _abAddressWin	= new AssetBundleAddress();
	private AssetBundleAddress _abAddressMac	= new AssetBundleAddress();
	private AssetBundleAddress _abAddressiOS	= new AssetBundleAddress();
	private AssetBundleAddress _abAddressAndroid= new AssetBundleAddress();

	public void reset(){
		this._isLogin = false;
		this._nextCall = -1;
	}

	public bool isLogin		{get {return _isLogin;}}
	public int nextCall		{get {return _nextCall;} set { this._nextCall = value;}}
	public AssetBundleAddress AssetBundleAddress {get {return _abAddressWin;}}

	public void parse( string result ){
		// Split returns at least one element, so the first section is always read. A section
		// without ';' throws at index 1, as does a non-numeric nextCall in Convert.ToInt32.
		string[] arrayinfo = result.Split('&');
		if (arrayinfo.Length > 0) {
			string[] loginInfo = arrayinfo[0].Split (';');
			UnityEngine.Debug.Log (loginInfo [1]);
			this._isLogin = loginInfo [1] == "true";
		}
		if (arrayinfo.Length > 1) {
			//nextCallがあった場合 次呼ぶ
			string[] nextCallInfo = arrayinfo[1].Split (';');
			UnityEngine.Debug.Log ("nextCall :"+nextCallInfo [1]);
			this._nextCall = Convert.ToInt32 (nextCallInfo [1]);
		}
		if (arrayinfo.Length > 2) {
			_abAddressWin.load( arrayinfo[2] );
		}
		if (arrayinfo.Length > 3) {
			_abAddressMac.load( arrayinfo[3] );
		}
		if (arrayinfo.Length > 4) {
			_abAddressiOS.load( arrayinfo[4] );
		}
		if (arrayinfo.Length > 5) {
			_abAddressAndroid.load( arrayinfo[5] );
		}
	}
};
