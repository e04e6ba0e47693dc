/*
 * Scene-wide singleton that holds the cameras, the local player girl, the enemy girl list, the
 * game engine, server and background, and finds a girl by player index. createAction applies slip
 * damage, sun damage and the fur defense bonus to the acting girl before spawning the action
 * prefab. createCutin packs card data for a cutin prefab. LifeDamageCalc is a separate timer that
 * moves from damaged to finished after two seconds of Update calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class LifeDamageCalc{

	public enum eDamageState{
		kNONE,
		kDAMAGED,	// 今受けました
		kDEC,		// ダメージ表示終了
	};

	/// <summary>
	/// Seconds accumulated since SetDamage, advanced only while in the damaged state.
	/// </summary>
	private float _stopTime;
	private eDamageState _damageState;

	//設定する
	public void SetDamage(){
		_damageState = eDamageState.kDAMAGED;
		_stopTime = 0.0f;
	}

	public bool IsDec(){
		return _damageState == eDamageState.kDEC;
	}

	public void SetNone(){
		_damageState = eDamageState.kNONE;
		_stopTime = 0.0f;
	}

	// 更新
	public void Update(){
		switch(_damageState){
		case eDamageState.kNONE:
			break;
		case eDamageState.kDAMAGED:
			// 2秒待って、終了状態へ遷移
			_stopTime += Time.deltaTime;
			// Each call adds the frame time, so the switch happens on the first Update after more
			// than 2.0 seconds. The finished state then holds until SetNone or SetDamage is
			// called.
			if(_stopTime > 2.0f){
				_damageState = eDamageState.kDEC;
			}
			break;
		case eDamageState.kDEC:
			break;
		}
	}
}

public class GlobalSpace : SingletonMonoBehaviour<GlobalSpace> {
	//メインカメラ
	public Camera m_mainCamera;
	//サブカメラ
	public Camera m_subCamera;
	//他プレイヤーを一画面ずつ表示
	public Camera m_MainRenderCamera;
	//カットイン用カメラ
	public Camera m_cutinCamera;
	//ダメージ用カットインカメラ
	public Camera m_damageCutinCamera;

	///自分以外を表示する際に利用する。0-3(3は今の構成だと存在しない）
	///このアクティブの番号が画面に写っているカメラとなる。
	public int m_ActiveSubCamera = 0;
	///全体演出用カメラ
	public Cameras m_Cameras;






	//接続したプレイヤーの数
	public int maxPlayers = 0;
	//プレイヤー
	public GirlObject m_PlayerGirl = null;
	//エネミー
	public List<GirlObject> m_listEnemyGirl;
	//ゲームエンジン
	public GameEngine m_GameEngine = null;
	//再構築フェイズで空気を読まずに処理する時にONにしておく
	public bool m_PhaseCut = false;

	//ゲームサーバー
	private GameServer m_pGameServer = null;
	//背景オブジェクト
	private BackgroundObject m_BackgroundObject = null;
	
	private bool m_bForceCardLock = false;

	public bool ForceCardLock
	{
		get{ return m_bForceCardLock; }
		set{ m_bForceCardLock = value; }
	}

	// NativeEffectを使うかフラグ
	private bool _nativeInstantiate = false;
	public bool NativeInstantiate
	{
		get{ return _nativeInstantiate; }
	}

	// NativeEffectを使用する
	public void SetNative(){
		_nativeInstantiate = true;
	}

	//GlobalSpaceに持たせることで、参照アクセスが容易になる。
	public static float TimeSpeedRate{
		get{
			// Reads through the current game server, so setGameServer must have supplied one
			// before this is used.
			return Instance.getGameServer().TimeSpeedRate;
		}
	}

	private void Awake(){
		initialize();
		
		//プレイヤーの数を初期化
		maxPlayers = 0;
		
		//ゲームサーバー
		m_pGameServer = null;

		//プレイヤーオブジェクト
		m_PlayerGirl = null;

		m_GameEngine = null;

		//エネミーオブジェクト
		m_listEnemyGirl = new List<GirlObject>();
		m_listEnemyGirl.Clear();
		
		m_ActiveSubCamera = 0;

	}
	
	void OnDestroy(){
		m_listEnemyGirl = null;
		m_pGameServer = null;
		m_PlayerGirl = null;
		m_mainCamera = null;
		m_subCamera = null;
		m_GameEngine = null;
		terminate();
	}

	// Use this for initialization
	void Start () {
	}

	//ゲームサーバーの入れ替え
	public void setGameServer( GameServer gs ){
		m_pGameServer = gs;	
	}
	//ゲームサーバーを返す
	public GameServer getGameServer(){
		return m_pGameServer;
	}
	
	//背景オブジェクトの入れ替え
	public void setBackgroundObject( BackgroundObject bg ){
		m_BackgroundObject = bg;
	}
	//背景オブジェクトを返す
	public BackgroundObject getBackgroundObject(){
		return m_BackgroundObject;
	}
	
	public void savePlayerGirlData(){
		ResourceManager.Instance.m_SavePlayerGirlData = m_PlayerGirl.GirlData;
	}

	//ローカルかどうかを返す
	public bool isLocal( int playerIndex ){
		//プレイヤーのインデックスが自プレイヤーと等しいならローカル
		return (m_PlayerGirl.getPlayerIndex() == playerIndex);
	}
	
	//現在のサブカメラの情報を返す
	public int getCurrentEnemyPlayerIndex(){
		// The active sub-camera number doubles as an index into the enemy list; when no enemy sits
		// at that position, -1 is returned.
		if(m_listEnemyGirl.Count > m_ActiveSubCamera){
			return m_listEnemyGirl[m_ActiveSubCamera].getPlayerIndex();
		}
		return -1;
	}
	
	public bool viewEnemyCardEffect( bool forceTrue ){
		if(m_listEnemyGirl.Count > m_ActiveSubCamera){
			m_BackgroundObject.viewEnemyCardEffect( m_listEnemyGirl[m_ActiveSubCamera].getPlayerIndex(), false, false, forceTrue );
			return true;
		}
		// With no enemy at the active position, -1 is passed instead and the force flag is
		// dropped.
		m_BackgroundObject.viewEnemyCardEffect( -1, false, false, false );
		return false;
	}

	//プレイヤーインデックスからGIrlクラスを探す
	public GirlObject findGirl( int nPlayerIndex ){
		//プレイヤーのインデックスと等しいならローカル
		if (m_PlayerGirl != null && 
		    m_PlayerGirl.getPlayerIndex() == nPlayerIndex)
		{
			return m_PlayerGirl;
		}
		//エネミーの場合はエネミーオブジェクトから正しいGirlObjectを返す
		for( int i = 0; i < m_listEnemyGirl.Count; i++ ){
			if( m_listEnemyGirl[i].getPlayerIndex() == nPlayerIndex ){
				return m_listEnemyGirl[i];
			}
		}
		// Null when neither the local player nor any enemy has this index; the local player is
		// checked first.
		return null;
	}
	
	//GirlObjectを削除する
	public void removeGirl( GirlObject girl ){
		
		// Girls are matched by player index, not by reference, and only the first enemy with that
		// index is removed.
		if( m_PlayerGirl != null && m_PlayerGirl.getPlayerIndex() == girl.getPlayerIndex() )
		{
			m_PlayerGirl = null;
		}
		for( int i = 0; i < m_listEnemyGirl.Count; i++ ){
			if( m_listEnemyGirl[i].getPlayerIndex() == girl.getPlayerIndex() ){
				m_listEnemyGirl.RemoveAt( i );
				break;
			}
		}
	}
	
	//カットインを作る
	public void createCutin( CardParam param, int nSendPlayerIndex, List<int> listTarget, CutinRequest.eCutinType cutin_type, CreateCutinAddClass addClass, bool cutin, bool cutinDamage ){
		//送信側のプレイヤーのGirlを取得しておこう
		GirlObject girlSendPlayer = findGirl( nSendPlayerIndex );
		// The sender girl is null if no girl has that index, and it is passed on as is.
		object[] createObjects = CutinRequest.convertObjectData( param, girlSendPlayer, listTarget, cutin_type, addClass, cutin, cutinDamage );
		GameObject obj = Utility.Instantiate.Create( "Prefab/Game/CutinRequestPrefab", createObjects );
	}
	
	//演出を作る
	public void createAction( CardParam param, int nPlayerIndex ){
		//送信側のプレイヤーのGirlを取得しておこう
		GirlObject girlPlayer = findGirl( nPlayerIndex );
		
		//企画落ち連絡で受け取れなかった場合を考慮して、Lifeが0の場合は処理を行わないようお願いします。
		if(girlPlayer == null || girlPlayer.getLife() <= 0){
			return;
		}
		
		if(!girlPlayer.getGirlParam().isStone() ) {
			
			// Stone skips only the flat slip damage; the sun damage below still applies.
			girlPlayer.setLife( girlPlayer.getLife() - param.getSlipDamage() );

			//スリップダメージで、日和を掛けても日和に出来るだけだるので、この場合は最低１に調整させて下さい。
			if(girlPlayer.getLife() <= 0){
				girlPlayer.setLife(1);
			}
		}
		
		if( girlPlayer.getGirlParam().isSun() ){
			CardEffectSun effect = girlPlayer.getCardEffectSystem().findSun();
			if( effect != null ){
				// Sun damage scales with maximum life: a max of 500 at rate 0.2 takes 100, so a
				// life of 70 would fall to -30 and is then raised to 1.
				girlPlayer.setLife( girlPlayer.getLife() - girlPlayer.getMaxLife() * effect.getSunDamageRate() );
				//スリップダメージで、日和を掛けても日和に出来るだけだるので、この場合は最低１に調整させて下さい。
				if(girlPlayer.getLife() <= 0){
					girlPlayer.setLife(1);
				}
			}
		}
		
		if(girlPlayer.getGirlParam().isFur()){
			// Fur raises the shared defense rank by one on every action, and that rank goes back
			// to 0 only through GirlParam.reset.
			girlPlayer.getGirlParam().incDefenseRank();
		}
		
		GameObject obj = Utility.Instantiate.Create( "Prefab/Game/ActionRequestPrefab" );
		// The action prefab is spawned after all life changes, so it sees the reduced life.
		obj.GetComponent<ActionRequest>().initialize( param, girlPlayer );
	}
}
