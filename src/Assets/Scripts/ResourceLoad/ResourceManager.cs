/*
 * Singleton component that owns the resource loaders and runs startup loading according to a load
 * mode set in the Inspector. In Awake, and only when initialize() succeeds, it keeps itself across
 * scene loads, creates the download object and the parameter, game and sequence loaders, then
 * branches on the mode. Download mode runs a coroutine that downloads and caches sound and then
 * loads parameters. Local mode loads sound, parameters, sequence and game data immediately.
 * LoadFinish turns true after either branch finishes, and the two LoadStart methods use the same
 * mode switch for later loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// リソース全般の管理クラス
/// </summary>
public class ResourceManager : SingletonMonoBehaviour<ResourceManager> {

	public enum eLoadMode{
		LoadLocalAssetBundle,
		LoadDownloadAssetBundle,
	}
	/// <summary>
	/// Defaults to the download path; Awake and both LoadStart methods branch on it.
	/// </summary>
	[SerializeField]
	private eLoadMode _LoadMode = eLoadMode.LoadDownloadAssetBundle;

	/// <summary>
	/// Created in Awake only when initialize() returns true; otherwise these fields stay null,
	/// which is why OnDestroy checks them.
	/// </summary>
	private ResourceDownload _ResourceDownload;
	private ResourceLoadParameterData _ResourceLoadParameterData;
	private ResourceLoadGameData _ResourceLoadGameData;
	private ResourceLoadSequenceData _ResourceLoadSequenceData;

	private bool _LoadFinish = false;

	//
	// プレイヤー情報利用のため
	// マッチングバトルテストで使用
	//
	public GirlData m_SavePlayerGirlData;

	/// <summary>
	/// Only stored and exposed through ResourceState; nothing in this class branches on it.
	/// </summary>
	public enum eResourceState{
		kSTATE_DEBUG,
		kSTATE_INIT,
		kSTATE_RESULT,
		kSTATE_TITLE,
		kSTATE_ERROR,
	}
	private eResourceState _ResourceState = eResourceState.kSTATE_INIT;

	/// <summary>
	/// ロードモードを返す
	/// </summary>
	/// <value>The load loca mode.</value>
	public eLoadMode LoadMode {
		get {
			return _LoadMode;
		}
	}
	/// <summary>
	/// ロード完了BOOL値を返す
	/// </summary>
	/// <value><c>true</c> if load finish; otherwise, <c>false</c>.</value>
	public bool LoadFinish {
		get {
			return _LoadFinish;
		}
	}
	/// <summary>
	/// ローカルロードに使用するカレントパス
	/// </summary>
	/// <value>The local asset path.</value>
	public static string LocalAssetPath
	{
		get
		{
			// Ends in a slash, so callers append a bundle file name directly.
			return Application.dataPath + "/AssetBundles/Windows/";
		}
	}
	/// <summary>
	/// Paramのデータ情報
	/// </summary>
	/// <value>The resource load parameter data.</value>
	public ResourceLoadParameterData ResourceLoadParameterData{
		get{
			return _ResourceLoadParameterData;
		}
	}
	/// <summary>
	/// Gameのデータ情報
	/// </summary>
	/// <value>The resource load game data.</value>
	public ResourceLoadGameData ResourceLoadGameData {
		get {
			return _ResourceLoadGameData;
		}
	}
	/// <summary>
	/// Sequanceのデータ情報
	/// </summary>
	/// <value>The resource load game data.</value>
	public ResourceLoadSequenceData ResourceLoadSequenceData {
		get {
			return _ResourceLoadSequenceData;
		}
	}
	public eResourceState ResourceState{
		get{
			return _ResourceState;
		}
		set{
            _ResourceState = value;
        }
	}

	/// <summary>
	/// ダウンロードの%表示
	/// </summary>
	/// <value>The download process.</value>
	public int DownloadProcess {
		get {
			// Gives each loaded item an equal slice of 0–100. Example: LoadCount 2 of 8 gives st =
			// 25 and ed = (int)37.5 = 37, a range of 12. Progress 0.5 then gives 25 + 6 = 31. This
			// assumes MaxLoadCount is positive.
			int st = (int)((float)(_ResourceDownload.LoadCount ) / (float)_ResourceDownload.MaxLoadCount * 100f);
			int ed = (int)((float)(_ResourceDownload.LoadCount + 1) / (float)_ResourceDownload.MaxLoadCount * 100f);
			int range = ed - st;
			int value = (int)(st + range * _ResourceDownload.Progress);
			// Once LoadCount reaches MaxLoadCount, st is already 100 and ed is above it, so the
			// value is capped here.
			if (value >= 100) {
				value = 100;
			}
			return value;
		}
	}
	void Awake () {
		// Everything below runs only on successful initialisation; otherwise nothing is created or
		// loaded.
		if (initialize ()) {
			// Keeps this manager and the data its loaders hold alive across scene changes.
			DontDestroyOnLoad (this);
			_ResourceDownload = new ResourceDownload ();
			_ResourceLoadParameterData = new ResourceLoadParameterData();
			_ResourceLoadGameData = new ResourceLoadGameData ();
			_ResourceLoadSequenceData = new ResourceLoadSequenceData ();
			switch (LoadMode) {
			case eLoadMode.LoadDownloadAssetBundle:
				// Runs over several frames, so LoadFinish stays false until LoadCoroutine reaches
				// its end.
				StartCoroutine (LoadCoroutine ());
				break;
			case eLoadMode.LoadLocalAssetBundle:
				// Runs synchronously, and unlike download mode it also loads sequence and game
				// data at startup.
				_ResourceDownload.LoadLocalCommonSystem ();
				_ResourceDownload.LoadLocalSound ();
				_ResourceLoadParameterData.LocalLoadParameter ();
				ResourceLoadSequenceData.LoadLocalSequenceData ();
			    ResourceLoadGameData.LoadLocalGameData ();
				_LoadFinish = true;
				break;
			}
		}
	}
    private void OnDestroy()
    {
        if (_ResourceDownload != null) {
            _ResourceDownload.Dispose();
        }
        if (_ResourceLoadGameData != null) {
            _ResourceLoadGameData.Unload();
        }
        if (ResourceLoadSequenceData != null) {
            ResourceLoadSequenceData.Unload();
        }
    }
	/// <summary>
	/// 順序だって、リソースを読み込む
	/// </summary>
	/// <returns>The coroutine.</returns>
	private IEnumerator LoadCoroutine()
	{
		// リソースの管理情報を取得する
		yield return _ResourceDownload.DownloadAndCache (this);
		// Paramのリソースを読み込む
		yield return _ResourceLoadParameterData.LoadParameter ();
		// Reached only after both yields above have completed, in that order.
		_LoadFinish = true;


	}

	void Start () {

	}

	/// <summary>
	/// 即時読み込み
	/// 非推薦
	/// </summary>
	/// <returns>The immediate.</returns>
	/// <param name="path">Path.</param>
	public UnityEngine.Object LoadImmediate(string path)
	{
		// Reads from Resources folders synchronously whatever LoadMode is set to.
		return Resources.Load (path);
	}

	/// <summary>
	/// 即時読み込み
	/// 非推薦
	/// </summary>
	/// <returns>The immediate.</returns>
	/// <param name="path">Path.</param>
	public T[] LoadAllImmediate<T>(string path) where T : UnityEngine.Object
	{
		return Resources.LoadAll<T> (path);
	}

	/// <summary>
	/// ゲームで使用するファイルを取得する
	/// </summary>
	public void LoadStartGameData()
	{
		switch (LoadMode) {
		case eLoadMode.LoadDownloadAssetBundle:
			// In download mode this returns as soon as the coroutine starts; in local mode the
			// load has already run when the call returns.
			StartCoroutine (ResourceLoadGameData.LoadGameData ());
			break;
		case eLoadMode.LoadLocalAssetBundle:
			ResourceLoadGameData.LoadLocalGameData ();
			break;
		}
	}

	/// <summary>
	/// シーケンスで使用するファイルを取得する
	/// </summary>
	public void LoadStartSequenceData()
	{
		switch (LoadMode) {
		case eLoadMode.LoadDownloadAssetBundle:
			// Same split as LoadStartGameData: asynchronous in download mode, immediate in local
			// mode.
			StartCoroutine (ResourceLoadSequenceData.LoadSequenceData ());
			break;
		case eLoadMode.LoadLocalAssetBundle:
			ResourceLoadSequenceData.LoadLocalSequenceData ();
			break;
		}
	}

}
