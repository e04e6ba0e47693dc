/*
 * Runs one card battle match in a Unity scene. Awake creates the shared scene objects (global
 * space, event system, cameras, background render target) and asks the server for a battle safe
 * code, and Update does nothing until that succeeds. One of two setup coroutines then builds the
 * match: initializeGame for a networked room, or initilzieComGame for a computer match. Each
 * creates girls, finds the game server, fills the enemy list, builds one DeckSystem per girl and
 * sets kSTATE_START_GAME. Update then drives the deck phases, detects the end of the match and
 * walks m_eGameState from END_GAME through END_RESULT, DESTROY, DESTROY_EXEC and DESTROY_EXEC_2 to
 * TERMINATE, fading out and destroying objects on the way. terminateCommon sends a compact result
 * string to the log service and is shared by normal endings, forced quits and matching timeouts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using live2d;

public class GameEngine : MonoBehaviour
{
    /// <summary>
    /// Becomes true only at the end of forceQuitCoroutine, after the game server is unpaused, has
    /// no pending requests and the log callback has run.
    /// </summary>
    public bool ForceQuitInfo{ get{ return _forceQuitInfo; } }
    /// <summary>
    /// Set only when a matching quit has cleared the battle safe code, just before the room is
    /// left.
    /// </summary>
    public bool ForceError{ get{ return _forceError; } }
    /// <summary>
    /// Set only at the very end of setupGameCoroutine, so it stays false for computer matches.
    /// </summary>
    public bool NetworkGameStart{ get{ return _networkGameStart; } }
    public void Awake()
    {
        // The name is read here; setupPlayer applies it to the player girl once the match is
        // built.
        m_strPlayerName = SocialSv.UserData.Name;
        // Disposed either in the fade-out callback or in OnDestroy, never both, guarded by
        // _live2dDispose.
        Live2D.init();

        // Cleared before the request so Update stays idle until the server callback reports
        // success.
        _successBattleSafeCode = false;

        // The callback runs later; on failure the game goes to the error scene and
        // _successBattleSafeCode stays false, so Update keeps returning early.
        SingletonMonoBehaviour<SocialSv>.Instance.SetBattleSafeCode(SaveDataSystem.getUniqueCode(),"GameStart",()=>{
                if( SocialSv.setBattleSafeCode ){
                    _successBattleSafeCode = true;
                }else{
                    SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_GAME_ENGINE_BATTLE_SAFE_CODE);
                }
        });

        // バトル
        GameObject goBattlePrefab = (GameObject)Resources.Load("Prefab/System/GlobalSpacePrefab");
        // The clone is kept in a field so DestroyGameEngine can remove it later.
        GameObject goBattle = Instantiate(goBattlePrefab);
        {
            _globalSpace = goBattle;
        }

        GameObject goEventSystemPrefab = (GameObject)Resources.Load("Prefab/System/EventSystemPrefab");
        GameObject goEventSystem = Instantiate(goEventSystemPrefab);
        {
            _eventSystem = goEventSystem;
        }

        // カメラプレハブ読み込み
        GameObject goCamerasPrefab = (GameObject)Resources.Load("Prefab/Game/CamerasPrefab");

        // The camera prefab's child order matters: children 0 to 3 are wired below as main, sub,
        // cut-in and damage cut-in cameras.
        GameObject goCameras = Instantiate(goCamerasPrefab);
        {
            _camerars = goCameras;
        }

        // Registered on the GlobalSpace singleton so termination can later reach
        // setCutinCameraRenderTexture.
        SingletonMonoBehaviour<GlobalSpace>.Instance.m_Cameras = goCameras.GetComponent<Cameras>();
        // This bridge shows the matching-wait screen; the setup coroutines destroy it and set the
        // field to null, which is why Update checks it for null.
        _matchingWaitBridge = MatchingWaitBridge.Instantiate();
        SingletonMonoBehaviour<SoundManager>.Instance.stopBgmResult();

        // Counts up to 1.5 seconds in the setup coroutines while the matching success display
        // stays on screen.
        m_fMatchingSuccessTime = 0;
        // -1 means no winner chosen yet; termination recomputes it.
        m_nWinPlayerIndex = -1;

        // All four cameras come from GetChild by position, so reordering the prefab's children
        // would swap the cameras.
        goBattle.GetComponent<GlobalSpace>().m_mainCamera = goCameras.transform.GetChild(0).gameObject.GetComponent<Camera>();
        goBattle.GetComponent<GlobalSpace>().m_subCamera = goCameras.transform.GetChild(1).gameObject.GetComponent<Camera>();
        goBattle.GetComponent<GlobalSpace>().m_cutinCamera = goCameras.transform.GetChild(2).gameObject.GetComponent<Camera>();
        goBattle.GetComponent<GlobalSpace>().m_damageCutinCamera = goCameras.transform.GetChild(3).gameObject.GetComponent<Camera>();

        // The main render camera is child 2, the same camera used as the cut-in camera; the two
        // character render textures are bound through it.
        SingletonMonoBehaviour<GlobalSpace>.Instance.m_MainRenderCamera = goCameras.transform.GetChild(2).gameObject.GetComponent<Camera>();

        // レンダーテクスチャの生成
        BackgroundObject backgroundObject = BackgroundObject.Instantiate(
		    SingletonMonoBehaviour<GlobalSpace>.Instance.m_MainRenderCamera
            , (Texture)Resources.Load("Texture/RenderTexture/PlayerCharacter")
            , (Texture)Resources.Load("Texture/RenderTexture/EnemyCharacter")
        );

        // Kept for DestroyGameEngine.
        _backGround = backgroundObject.gameObject;

		SingletonMonoBehaviour<GlobalSpace>.Instance.setBackgroundObject(backgroundObject);

        //--------------
        // ゲームの初期処理
        //--------------

        // デッキのリスト
        m_listDeckSystem = new List<DeckSystem>();
        // The list was just created, so this Clear has nothing to remove.
        m_listDeckSystem.Clear();

        // Set to true only in setupDeckSystem, which isStartGame reports.
        m_bStartGame = false;
        m_bComDrive = false;
        m_bPlayerComDrive = false;
    }
    public void OnDestroy()
    {
        // Battle logging started in resetLobbySetting is closed here whenever the component goes
        // away.
        NetworkLogSystem.EndBattle();

        // Skipped when the fade-out callback has already disposed Live2D.
        if( !_live2dDispose ){
            Live2D.dispose();
        }
        m_PhaseSystem = null;
    }

    /// <summary>
    /// Removes the five objects spawned in Awake; OnDestroy does not call this, so the owner has
    /// to.
    /// </summary>
    public void DestroyGameEngine(){
        Destroy(_globalSpace);
        Destroy(_eventSystem);
        Destroy(_camerars);
        Destroy(_backGround);
        Destroy(_matchingWaitBridge);
    }
    /// <summary>
    /// The prefix becomes the start of most log strings built in terminateCommon; without a call
    /// the default "_none" is used.
    /// </summary>
    public void SetPrefixLog(string prefix){
        _prefixLog = prefix;
    }

    public void Start() {
        // Lets other components reach this engine through the GlobalSpace singleton.
        SingletonMonoBehaviour<GlobalSpace>.Instance.m_GameEngine = this;

        // Runs in Start, after Awake has created the bridge.
        _matchingWaitBridge.FlavorViewerInitialize(2,8);
        m_bMasterClient = false;
        // The state stays NONE until a setup coroutine reaches kSTATE_SETUP_GS.
        m_eGameState = eGameState.kSTATE_NONE;

        // Phaseリストの登録
        m_PhaseSystem = new PhaseSystem();

        // Reused as a timer for the END_RESULT and DESTROY_EXEC delays.
        m_fEndTime = 0f;
    }
    public void Update() {
        // Nothing runs before the safe code is confirmed, and nothing runs after a force quit; the
        // force-quit coroutine carries on by itself.
        if( !_successBattleSafeCode || _forceQuit ){
            return;
        }
        // Before the server reports the game ready, a tap on the right 60% of the screen plays the
        // dress-up motion, at most once every 0.6 seconds; for example, on a 1000-pixel-wide
        // screen x must be at least 400.
        if( SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer() != null ){
            if( !SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().isReadyGame() ){
                // The timer keeps falling every frame even without a tap, so it may go well below
                // zero and the next tap fires at once.
                _cycleDressTouchTime -= Time.deltaTime;
                if( _cycleDressTouchTime <= 0f && SingletonMonoBehaviour<InputManager>.Instance.isTriggerMouseDown() ){
                    Vector3 pos = SingletonMonoBehaviour<InputManager>.Instance.getMousePosition();
                    if( pos.x >= Screen.width * 0.4f && pos.x <= Screen.width && pos.y >= Screen.height * 0.0f && pos.y <= Screen.height ){
                        _cycleDressTouchTime = 0.6f;
                        SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.motionDressUp();
                    }
                }
            }
        }
        // The member count shown is 4 in computer mode, otherwise the room's player count, or 0
        // with no room.
        if( _matchingWaitBridge != null ){
            if( m_bComDrive ){
                _matchingWaitBridge.SetMember(4);
            }else{
                if (PhotonNetwork.room != null) {
                    _matchingWaitBridge.SetMember(PhotonNetwork.room.PlayerCount);
                }else{
                    _matchingWaitBridge.SetMember(0);
                }
            }
        }

        // 敵の数の確認し取り除く処理をここに書く
        for (int i = SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.Count - 1; i >= 0; i--) {
            // Walks backwards so RemoveAt does not shift unvisited entries and skip one.
            if (SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[i] == null ) {
                SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.RemoveAt(i);
            }
        }

        // Match logic runs only once resetLobbySetting has set kSTATE_START_GAME.
        if ( m_eGameState == eGameState.kSTATE_START_GAME ) {

            // カードのフェーズステートゲーム中
            for (int i = 0; i < m_listDeckSystem.Count; i++) {
                // Each deck, player first, is advanced one phase step per frame.
                m_PhaseSystem.update( m_listDeckSystem[i] );
            }

            // プレイヤーの体力が0になったらゲーム終了
            if (SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getLife() <= 0f) {
                SingletonMonoBehaviour<SystemSetting>.Instance.bWin = false;
                m_eGameState = eGameState.kSTATE_END_GAME;
                if( _worldMatch == true ){
                    m_eGameState = eGameState.kSTATE_FORCE_QUIT;
                    _worldLose=true;
                    forceQuit();
                    return;
                }
            }

            // Stays true when every enemy has life 0 or less, and also when the enemy list is
            // empty.
            bool isDead = true;
            for (int i = 0; i < SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.Count; i++) {
                if (SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[i].getLife() > 0) {
                    isDead = false;
                }
            }

            // This check runs after the player check, so when both the player and all enemies are
            // down in the same frame, bWin ends up true.
            if (isDead) {
                SingletonMonoBehaviour<SystemSetting>.Instance.bWin = true;
                m_eGameState = eGameState.kSTATE_END_GAME;
            }
        }

        // 結果
        if (m_eGameState == eGameState.kSTATE_END_GAME) {
                // The result is shown only when all but at most one girl are down, or in computer
                // mode. For example, with 3 enemies girlCount is 4 and deathCount must reach 3;
                // otherwise the state stays END_GAME and is checked again next frame.
                int deathCount = 0;
                int girlCount = SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.Count + 1;
                if (SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getLife() <= 0) {
                    deathCount++;
                }
                for (int i = 0; i < SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.Count; i++) {
                    if (SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[i].getLife() <= 0) {
                        deathCount++;
                    }
                }

                if (deathCount >= girlCount - 1 || m_bComDrive) {
                // 結果を表示
                termination();
            }
        }

        // 結果処理におけるのこと
        if (m_eGameState == eGameState.kSTATE_END_RESULT) {
            // After END_RESULT the engine waits more than 5 seconds and also for the log upload to
            // succeed before tearing down.
            m_fEndTime += Time.deltaTime;
            if (m_fEndTime > 5.0f && SuccessLogData ){
                // The state moves on before the fade starts, so this block starts only one fade.
                m_eGameState = eGameState.kSTATE_DESTROY;
                FadeSystem fadeSystem=FadeSystem.Instantiate();
                fadeSystem.FadeOut( 0.5f , () => {


					// Marks Live2D as disposed so OnDestroy does not dispose it a second time.
					_live2dDispose = true;
                	Live2D.dispose();


				    //-------------
					// バトルの削除
					//-------------

					GameObject go = GameObject.Find("GameServerPrefab(Clone)");
                    // Only the client that owns the server object destroys it.
                    if (go != null && go.GetComponent<GameServer>().isMine()) {
                        Utility.Instantiate.Destroy(SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().gameObject);
                    }

                    Debug.Log ( " Destroy(girl.GirlModel);");
					// 自分の3Dモデルだけ削除
					for (int i = 1; i < 5; i++) {
						// Player indices run from 1 to 4; only each girl's model is destroyed
						// here, and the girl objects go later in DESTROY_EXEC.
						GirlObject girl = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl(i);
						if (girl != null) {
							Destroy(girl.GirlModel);
						}
                    }

					// 結果画面に移行
                    _lobby.SetBattleEndResult();
					// Reset so DESTROY_EXEC can time its own 0.5-second delay.
					m_fEndTime = 0f;

                    // The callback sets this state, so DESTROY_EXEC starts only after the fade has
                    // finished.
                    m_eGameState = eGameState.kSTATE_DESTROY_EXEC;
                } );
            }
        }

       // Waits until the lobby reports the result screen, then 0.5 seconds more, then destroys
       // only the girls this client owns.
       if (m_eGameState == eGameState.kSTATE_DESTROY_EXEC && _lobby.IsBattleEndResult() ) {
            if( m_fEndTime > 0.5f ){
Debug.Log ( " GameEngine Utility.Instantiate.Destroy Objects");
                for (int i = 1; i < 5; i++) {
                    GirlObject girl = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl(i);
                    if( girl != null && girl.isMine() ){
                        Utility.Instantiate.Destroy( girl.gameObject );
                    }
                }

                m_fEndTime = 0f;

                // Destruction done by other clients is detected by name polling in the next state.
                m_eGameState = eGameState.kSTATE_DESTROY_EXEC_2;
            }else{
                m_fEndTime += Time.deltaTime;
            }
        }

        // プレイシーンであれば
        if (m_eGameState == eGameState.kSTATE_DESTROY_EXEC_2 ) {
			// Polled every frame until the server and all four named girls are gone. The names
			// come from createPlayer and the "EnemyGirl" renames in the setup coroutines.
			GameObject go = GameObject.Find("GameServerPrefab(Clone)");
            GameObject player = GameObject.Find("PlayerGirl");
			GameObject enemyGirl0 = GameObject.Find("EnemyGirl0");
			GameObject enemyGirl1 = GameObject.Find("EnemyGirl1");
			GameObject enemyGirl2 = GameObject.Find("EnemyGirl2");

            // ゲームオブジェクトが消えているかチェック
            bool isDestroy =
				(go == null) &&
				(player == null) &&
				(enemyGirl0 == null) &&
				(enemyGirl1 == null) &&
				(enemyGirl2 == null);

            if (isDestroy) {
                // isTerminate reports this final state.
                m_eGameState = eGameState.kSTATE_TERMINATE;
            }
        }

        // Debug shortcuts: Shift+L forces a loss, Shift+W a win, and Shift+E a loss through the
        // forced-quit path. They work in any state once the safe code is confirmed.
        if (cDefine.Debug) {
            // 敗北
            if (Input.GetKeyDown(KeyCode.L) && Input.GetKey(KeyCode.LeftShift)) {
                SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.setLife(0);
                SingletonMonoBehaviour<SystemSetting>.Instance.bWin = false;
                termination();
            }
            // 勝利
            if (Input.GetKeyDown(KeyCode.W) && Input.GetKey(KeyCode.LeftShift)) {
                foreach (var enemy in SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl) {
                    enemy.setLife(0);
                }
                SingletonMonoBehaviour<SystemSetting>.Instance.bWin = true;
                termination();
            }
            if (Input.GetKeyDown(KeyCode.E) && Input.GetKey(KeyCode.LeftShift)) {
                SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.setLife(0);
                SingletonMonoBehaviour<SystemSetting>.Instance.bWin = false;
                forceQuit();
            }
        }

    }

    private System.Collections.IEnumerator forceQuitCoroutine(){
        // Waits half a second before logging and checking the server.
        yield return new WaitForSeconds(0.5f); 
        bool isTerminateCommonExec = true;
        // The flag is cleared only if the log upload succeeds; on failure the error scene is
        // opened and this loop keeps waiting.
        terminateCommon( false, ()=>{ isTerminateCommonExec = false; } );
        // Ends only when the server is unpaused, has no queued requests and the log callback has
        // run.
        while( SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().isPause() 
            || SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().countRequest() > 0
            || isTerminateCommonExec
           ){
            yield return null;
        }
        _forceQuitInfo=true;
        // Result music plays only for a world-match loss.
        if( _worldLose ){
            SingletonMonoBehaviour<SoundManager>.Instance.playBgmResult();
        }
    }
    private void forceQuit(){
        Debug.Log("==========forceQuit============");
        // Setting this first makes Update return at its first check from the next frame on.
        _forceQuit = true;
        StartCoroutine( forceQuitCoroutine() );
    }

    
    /// <summary>
    /// Builds a log string of prefix, player count, W or L, AppVersion, a platform letter,
    /// BuildVersion and a language letter. For example, prefix "_none", 4 players, a win on Android
    /// in English gives "_none4W" + AppVersion + "a" + BuildVersion + "e". With no room it stays
    /// prefix + "4" with no result part.
    /// </summary>
    private void terminateCommon( bool quitMatching, UnityEngine.Events.UnityAction call ){
        string judgeLog = _prefixLog +"4"; // vs4
        string winLoseLog = "W"; // Win

        // bWin has to be set before this call, as Update, termination and the debug keys all do.
        if( !SingletonMonoBehaviour<SystemSetting>.Instance.bWin ){
            winLoseLog = "L";    // Lose
        }
        string localizeLog = "j"; // 日本語
        // Japanese "j" is the default; each later language check overrides it.
        if( SingletonMonoBehaviour<LocalizeSystem>.Instance.GetLanguage == LocalizeSystem.Language.English ){
            localizeLog = "e";    // 英語
        }
        if( SingletonMonoBehaviour<LocalizeSystem>.Instance.GetLanguage == LocalizeSystem.Language.Korean ){
            localizeLog = "k";    // 韓国語
        }
        if( SingletonMonoBehaviour<LocalizeSystem>.Instance.GetLanguage == LocalizeSystem.Language.Chinese ){
            localizeLog = "c";    // 中国語
        }

        // Any platform other than Android or iPhone, including the editor, logs as "p".
        string runtimeLog = "p"; // Editor unityeditor
        if( Application.platform == RuntimePlatform.Android ){
            runtimeLog = "a";   // android
        }
        if( Application.platform == RuntimePlatform.IPhonePlayer ){
            runtimeLog = "i";   // iOS
        }
        string resultLog = cDefine.AppVersion + runtimeLog + cDefine.BuildVersion + localizeLog;

        // Computer matches log "c" in place of the prefix and player count.
        if( PhotonNetwork.room != null ){
                if( m_bComDrive ){
                	judgeLog = "c" + winLoseLog + resultLog;            // com
                }else{
                	judgeLog = _prefixLog + _worldRoomPlayerCount + winLoseLog + resultLog; // vs4
                }
        }

        // A matching quit replaces W or L with "M", even when no room exists.
        if( quitMatching ){
            judgeLog = _prefixLog + _worldRoomPlayerCount +"M" + resultLog;
        }

        // Success sets _successLogData, which Update needs before leaving END_RESULT, and then
        // calls the given callback; failure opens the error scene and the callback is never
        // called.
        SingletonMonoBehaviour<SocialSv>.Instance.SetLogData( SaveDataSystem.getUniqueCode() , judgeLog , "Success" , ()=>{
                if( SocialSv.SuccessSetLogData ){
                    _successLogData = true;
                    call.Invoke();
                }else{
                    SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_GAME_ENGINE_SET_LOG);
                }
        });

        // Battle music stops at once, without waiting for the upload.
        SingletonMonoBehaviour<SoundManager>.Instance.stopBgmBattle();

        // A matching quit resets the safe code to "NULL"; on success it stops all coroutines,
        // raises ForceError and leaves the room. Normal endings save the player girl data instead.
        if( quitMatching ){

            SingletonMonoBehaviour<SocialSv>.Instance.SetBattleSafeCode(SaveDataSystem.getUniqueCode(),"NULL",()=>{
                if( SocialSv.setBattleSafeCode ){
                    StopAllCoroutines();
                    _forceError = true;
                    PhotonNetwork.LeaveRoom(true);
                }else{
                    SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_LOBBY_TEST_GAME_SET_BATTLE_SAFE_CODE_GUILTY);
                }

            } );
        }else{
            SingletonMonoBehaviour<GlobalSpace>.Instance.savePlayerGirlData();

        }
    }
    /// <summary>
    /// 終了処理
    /// </summary>
    public void termination(){
        // While the server is paused this returns without changing state, so Update calls it again
        // next frame while the state is still END_GAME.
        if( SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().isPause() ){
            return;
        }

        // The empty callback means termination does not wait for the upload; Update later waits on
        // SuccessLogData.
        terminateCommon( false , ()=>{} );

        SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().endGame();

		// The winner is the player if alive, but any living enemy overrides that, and the enemy
		// with the most life wins. Ties keep the earlier one in the list. If nobody is alive the
		// player's index is used.
		m_nWinPlayerIndex = -1;

		if (SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getLife() > 0f) {
			m_nWinPlayerIndex = SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex();
		}

		List<GirlObject> listLife = new List<GirlObject>();

		for (int i = 0; i < SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.Count; i++) {
			if (SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[i].getLife () > 0f) {
				listLife.Add (SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[i]);
			}
		}

		if (listLife.Count > 0) {
			GirlObject wingirl = listLife[0];
			foreach (var lifeGirl in listLife) {
				if (wingirl.getLife() < lifeGirl.getLife()) {
					wingirl = lifeGirl;
				}
			}
			m_nWinPlayerIndex = wingirl.getPlayerIndex ();
		}

		if (m_nWinPlayerIndex < 0) {
			m_nWinPlayerIndex = SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex();
		}

        // Points the cut-in render texture at the winner's layer before the win/lose cut-in is
        // created.
        SingletonMonoBehaviour<GlobalSpace>.Instance.m_Cameras.setCutinCameraRenderTexture(true, m_nWinPlayerIndex);

CutinWinLoseBridge bridge = CutinWinLoseBridge.Instantiate();
        // findGirl must return a girl for the chosen index; the name shown is the winner's.
        bridge.setPlayerName( SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl(m_nWinPlayerIndex).getPlayerName() );
        bridge.setWinLose();

        // Leaving END_GAME stops Update from calling termination again.
        m_eGameState = eGameState.kSTATE_END_RESULT;
    }

    /// <summary>
    /// Turns on computer mode; playerCom is kept for setupComSetting to decide whether the player
    /// girl is also driven by the computer.
    /// </summary>
    public void setComDrive(bool playerCom) {
        _nextErrorScene = true;
        m_bComDrive = true;
        m_bPlayerComDrive = playerCom;
    }

    public bool IsComDrive() {
        return m_bComDrive;
    }

    /// <summary>
    /// Clears only the computer flag; m_bPlayerComDrive is left as it was.
    /// </summary>
    public void setPlayerDrive() {
        m_bComDrive = false;
    }

    /// <summary>
    /// ゲーム部分が全て初期化され、開始されたか
    /// </summary>
    /// <returns>The start game.</returns>
    public bool isStartGame() {
        return m_bStartGame;
    }

    public bool isTerminate() {
        return m_eGameState == eGameState.kSTATE_TERMINATE;
    }

    public bool SuccessBattleSafeCode{
        get{ return _successBattleSafeCode; }
    }
    public bool SuccessLogData{
        get{ return _successLogData; }
    }

    public bool isMasterClient() {
        return m_bMasterClient;
    }

    public eGameState getGameState() {
        return m_eGameState;
    }

    #region SETUP Game
    // PlayerのGirlを作成する
    public void initializeGame(LobbyCustom lobby , int roomPlayer , bool worldMatch) {
        // Both values feed terminateCommon's log string; roomPlayer is also the head count
        // setupGameCoroutine waits for.
        _worldMatch = worldMatch;
        _worldRoomPlayerCount = roomPlayer;
        // Reads the room right away, so a room must exist when this is called, even though the
        // coroutine then waits for one.
        SingletonMonoBehaviour<GlobalSpace>.Instance.maxPlayers = PhotonNetwork.room.MaxPlayers;

        StartCoroutine(setupGameCoroutine(lobby, roomPlayer));
    }

    public void showHelpMessage() {
        // Shows the localized matching-wait help text in the bridge's frame.
        _matchingWaitBridge.SetHelpText( SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.MatchingWait) );
        _matchingWaitBridge.EnableHelpFrame(true);
    }

    public void initilzieComGame( LobbyCustom lobby ) {
        // ネットワークではないため
        setComDrive( false );

        // With native instantiation, createPlayer and setupPlayer use player index 1 instead of
        // the Photon property.
        SingletonMonoBehaviour<GlobalSpace>.Instance.SetNative();
        SingletonMonoBehaviour<GlobalSpace>.Instance.maxPlayers = PhotonNetwork.room.MaxPlayers;

        StartCoroutine(setupComGameCoroutine(lobby));
    }

    public void terminateGame() {
        // Clears the server reference so lookups through GlobalSpace return null afterwards.
        SingletonMonoBehaviour<GlobalSpace>.Instance.setGameServer( null );
    }

    private void createPlayer() {
        // The index comes from the local Photon player's "PlayerIndex" property and is passed as
        // instantiation data.
        object[] objs = new object[] {
            (int)PhotonNetwork.player.CustomProperties[ "PlayerIndex" ],
        };

        if( SingletonMonoBehaviour<GlobalSpace>.Instance.NativeInstantiate ){
            objs[0] = 1;
        }

        // プレハブの読み込み
        GameObject player = Utility.Instantiate.Create("Prefab/Game/GirlObjectPrefab", objs);
        // The name lets DESTROY_EXEC_2 find the player. The seed set next mixes whole seconds of
        // elapsed time modulo 90000 with index times 100; for example, 12.7 s at index 2 gives 12
        // + 200 = 212.
        player.name = "PlayerGirl";

        // プレイヤーインデックスごとにランダムを揃える
        Random.InitState((int)(Time.time % 90000) + (int)objs[0] * 100);

        SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl = player.GetComponent<GirlObject>();
        SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.setPlayer(true);
        // Each girl gets the "Chara" layer for its index, which setupCharacter uses for camera
        // culling masks.
        player.layer = LayerMask.NameToLayer("Chara" + SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex());
        player.GetComponent<GirlModel>().layerId = player.layer;

        // The player is scaled by 100 and placed at a fixed local position.
        Vector3 scale = new Vector3(100f, 100f, 100f);
        Vector3 pos = new Vector3(360f, 80f, 4.35f);

        player.transform.localScale = scale;
        player.transform.localPosition = pos;
    }

    // Ver1ではComにキャラクターは一体しかいないので調整、Com戦の時は4体
    private void createCom( bool forceCom ) {
        NameSystem nameSystem = new NameSystem();
		// name[i] is read for i up to 3, so findName has to return at least four names.
		string[] name = nameSystem.findName();

        // Creates computer girls for every empty seat up to four, with indices i + 1. For example,
        // 2 human players create indices 3 and 4; forceCom starts at 1 and creates indices 2 to 4.
        int makeGirlCount = PhotonNetwork.room.PlayerCount;

        if( forceCom ){
            makeGirlCount=1; // Player分
        }

        for (int i = makeGirlCount; i < 4; i++) {
            object[] objs = new object[] {
               i + 1,
            };

            // プレハブの読み込み
            GameObject girl = Utility.Instantiate.Create("Prefab/Game/GirlObjectPrefab", objs);


            GirlObject enemyGirl = girl.GetComponent<GirlObject>();
            enemyGirl.setPlayer(false);
			enemyGirl.setPlayerName( name[i], i + 1  );
            girl.layer = LayerMask.NameToLayer("Chara" + enemyGirl.getPlayerIndex());
            girl.GetComponent<GirlModel>().layerId = girl.layer;
        }
    }

    private void createGameServer() {
        // Only the client that creates the server is marked as master here.
        m_bMasterClient = true;
        GameObject goGameServerPrefab = Utility.Instantiate.CreateSceneObject("Prefab/Game/GameServerPrefab");
        // The returned object is replaced by a search on the clone's default name.
        goGameServerPrefab = GameObject.Find("GameServerPrefab(Clone)");
        GameServer gameServer = goGameServerPrefab.GetComponent<GameServer>();
        SingletonMonoBehaviour<GlobalSpace>.Instance.setGameServer(gameServer);
    }

    // キャラクターの3D部分を設定する
    private void setupCharacter() {
        // Enemies are placed in list order at x -760.61, -210.61 and -1310.61, sharing y and z.
        float px = -760.61f;
        float py = 73f;
        float pz = 4.35f;

        // 敵の位置調整
        int count = 0;
        foreach (var enemy in SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl) {
			enemy.gameObject.layer = LayerMask.NameToLayer("Chara" + enemy.getPlayerIndex());
			enemy.setLayer(enemy.gameObject.layer);
			enemy.gameObject.GetComponent<GirlModel>().layerId = enemy.gameObject.layer;

            if (count == 1) {
                px = -210.61f;
            }
            if (count == 2) {
                px = -1310.61f;
            }
            enemy.setPosition(px, py, pz);
            count++;
        }

        // カリングマスクを設定
        int mask = 1 << LayerMask.NameToLayer("Chara" + SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex());
        // The main camera sees only the player's layer and the sub camera only the first enemy's
        // layer, so at least one enemy must be in the list.
        SingletonMonoBehaviour<GlobalSpace>.Instance.m_mainCamera.cullingMask = mask;

        mask = 1 << LayerMask.NameToLayer("Chara" + SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl[0].getPlayerIndex());
        SingletonMonoBehaviour<GlobalSpace>.Instance.m_subCamera.cullingMask = mask;

        SingletonMonoBehaviour<GlobalSpace>.Instance.m_ActiveSubCamera = 0;

        // 最初に、敵プレイヤーの名前が表示
        SingletonMonoBehaviour<GlobalSpace>.Instance.viewEnemyCardEffect(true);
    }

    private void setupPlayer() {
        //---------------------------
        // プレイヤーとエネミーの設定
        //---------------------------
        int preIndex = (int)PhotonNetwork.player.CustomProperties["PlayerIndex"];

        // Matches createPlayer's index choice, so the name is set for the same index.
        if( SingletonMonoBehaviour<GlobalSpace>.Instance.NativeInstantiate ){
            preIndex = 1;
        }

		SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.setPlayerName( m_strPlayerName, preIndex );
    }

    private void setupDeckSystem() {
        // Marks the game as started before building decks, so isStartGame turns true here.
        m_bStartGame = true;

		SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().startGame(SingletonMonoBehaviour<SystemSetting>.Instance.bDebug);

		// プレイヤーのUIの作成
        GameObject goStackPrefab = (GameObject)Resources.Load("Prefab/DeckUI/CanvasDeckPrefab");

        GameObject goStack = Object.Instantiate(goStackPrefab);
        // The player's deck is added first, so index 0 of m_listDeckSystem is always the player.
        DeckSystem deckSystem = goStack.GetComponent<DeckSystem>();
        deckSystem.m_PlayerGirl = SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl;

        m_PhaseSystem.initDeck(deckSystem);

        m_listDeckSystem.Add(deckSystem);


        // 敵のUIの作成
        {
            int cnt = 0;
            foreach( var enemy in SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl ){
                GameObject goStackEnemy = Object.Instantiate(goStackPrefab);
                DeckSystem deckEnemy = goStackEnemy.GetComponent<DeckSystem>();
                // 捨て札を横スライドする座標を敵ごとに変える
                float mx = 100;
                // Each enemy's discard pile child is offset by 100 * cnt + 100, giving x = 100,
                // 200 and 300 at y -1000.
                goStackEnemy.transform.GetChild(0).transform.localPosition = new Vector3(mx * cnt + mx, -1000.0f, 0);

                deckEnemy.m_PlayerGirl = enemy;
                m_PhaseSystem.initDeck(deckEnemy);

                m_listDeckSystem.Add(deckEnemy);

                cnt++;
            }
        }
    }
    private void startDeck() {
        // プレイヤー・エネミーの初期手札をめくる
        for (int i = 0; i < m_listDeckSystem.Count; i++) {
            m_listDeckSystem[i].startDeck();
        }
    }
    private void setupComSetting() {
        // Only in computer mode; the player girl is included only when m_bPlayerComDrive is set.
        if( m_bComDrive ){
            if( m_bPlayerComDrive ){    // プレイヤーも
                SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.setComDrive( false );
            }
            foreach( var enemy in SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl ){
                enemy.setComDrive( false );
            }
        }
    }

    private void resetLobbySetting( LobbyCustom lobby , bool resetLobby ){
        // Paired with EndBattle in OnDestroy.
        NetworkLogSystem.StartBattle();

        // START_GAME switches on the main match logic in Update.
        m_eGameState = eGameState.kSTATE_START_GAME;
        if( resetLobby ){
            lobby.ResetStandby();
        }
        // Kept for the result handoff in the END_RESULT fade and the DESTROY_EXEC check.
        _lobby = lobby;
    }

    private System.Collections.IEnumerator setupComGameCoroutine(LobbyCustom lobby) {
        // Computer setup follows the same order as network setup, but without timeouts, lobby
        // standby steps or closing the room.
        while (PhotonNetwork.room == null) {
            yield return null;
        }

        createPlayer();
        createCom(true);

        createGameServer();

		// Polls one frame at a time until the server object can be found by name.
		while (SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer() == null) {
			GameObject goGameServer = null;
			goGameServer = GameObject.Find ("GameServerPrefab(Clone)");

			if (goGameServer != null) {
                GameServer gameServer = goGameServer.GetComponent<GameServer>();
                SingletonMonoBehaviour<GlobalSpace>.Instance.setGameServer(gameServer);
			}
			yield return null;
		}
Debug.Log("setup GameServer");

        m_eGameState = eGameState.kSTATE_SETUP_GS;

        int maxPlayers = 4;

        // Collects spawned girls until three enemies are listed. Each one found is renamed, so the
        // next Find returns a different unnamed clone.
        while (SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.Count + 1 < maxPlayers) {
            GameObject girl = null;
            girl = GameObject.Find("GirlObjectPrefab(Clone)");

            if( girl!=null ){
                girl.name = "EnemyGirl"+SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.Count;
                GirlObject enemyGirl = girl.GetComponent<GirlObject>();
                enemyGirl.setPlayer(false);
                SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.Add(enemyGirl);
            }
            yield return null;
        }

Debug.Log("setup Character");
        setupCharacter();
        // The success display stays for 1.5 seconds of accumulated frame time.
        _matchingWaitBridge.Success();
        while( m_fMatchingSuccessTime < 1.5f ){
            m_fMatchingSuccessTime += Time.deltaTime;
            yield return null;
        }

Debug.Log("matching wait");
        setupPlayer();
        _matchingWaitBridge.Destroy();
        // Waits for the bridge to finish destroying itself, then drops the reference that Update
        // checks for null.
        while( !_matchingWaitBridge.IsDestroy() ){
            yield return null;
        }
        _matchingWaitBridge = null;
        setupDeckSystem();

        // Starting decks waits for the server's ready signal.
        while (!SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().isReadyGame()) {
            yield return null;
        }
Debug.Log("ready Game");

            startDeck();
            setupComSetting();
            // false: the lobby standby is not reset in computer matches.
            resetLobbySetting( lobby , false );
    }

    /// <summary>
    /// The timer adds up across every call and triggers after 30 seconds in total; a room that
    /// drops below roomPlayer also triggers it when checkPlayerCount is set. Either way all
    /// coroutines stop and a matching quit is logged with "M".
    /// </summary>
    private void CheckMatchingTimeout( int roomPlayer , bool checkPlayerCount ){
        bool timeout = false;
        _matchingTimeout+=Time.deltaTime;
        if( _matchingTimeout > 30f ){
            timeout = true;
        }

        if( checkPlayerCount && PhotonNetwork.room.PlayerCount < roomPlayer ){
            timeout = true;
        }
        if( timeout ){
            StopAllCoroutines();
            terminateCommon( true , ()=>{});
        }
    }

    private System.Collections.IEnumerator setupGameCoroutine(LobbyCustom lobby , int roomPlayer) {
        while (PhotonNetwork.room == null) {
            yield return null;
        }

        // The player count is not checked here, since the room is still filling up.
        while( PhotonNetwork.room.PlayerCount < roomPlayer ){
            CheckMatchingTimeout( roomPlayer , false );
            yield return null;
        }

        // ここで待ち状態を作る
        lobby.SetStandbyPrePreBattle();
        // From here on, any player leaving the room ends matching.
        while( !lobby.IsStandbyPrePreBattle() ){
            CheckMatchingTimeout( roomPlayer , true );
            yield return null;
        }

        createPlayer();
        // Only the master client creates the computer girls and the server; other clients wait
        // below until the server object appears.
        if( PhotonNetwork.player == PhotonNetwork.masterClient ){
            createCom( false );
        }
        if (PhotonNetwork.player == PhotonNetwork.masterClient) {
            createGameServer();
        }

		while (SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer() == null) {
			GameObject goGameServer = null;
			goGameServer = GameObject.Find ("GameServerPrefab(Clone)");

			if (goGameServer != null) {
                GameServer gameServer = goGameServer.GetComponent<GameServer>();
                SingletonMonoBehaviour<GlobalSpace>.Instance.setGameServer(gameServer);
			}
            CheckMatchingTimeout( roomPlayer , true );
			yield return null;
		}

        m_eGameState = eGameState.kSTATE_SETUP_GS;

        int maxPlayers = 4;

        // The same renaming loop as the computer path, with timeout checks each frame.
        while (SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.Count + 1 < maxPlayers) {
            GameObject girl = null;
            girl = GameObject.Find("GirlObjectPrefab(Clone)");

            if( girl!=null ){
                girl.name = "EnemyGirl"+SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.Count;
                GirlObject enemyGirl = girl.GetComponent<GirlObject>();
                enemyGirl.setPlayer(false);
                SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl.Add(enemyGirl);
            }
            CheckMatchingTimeout( roomPlayer , true );
            yield return null;
        }

        setupCharacter();
        _matchingWaitBridge.Success();
        while( m_fMatchingSuccessTime < 1.5f ){
            m_fMatchingSuccessTime += Time.deltaTime;
            CheckMatchingTimeout( roomPlayer , true );
            yield return null;
        }

        lobby.SetStandbyPreBattle();
        // Waits for the lobby's pre-battle standby before the room is closed.
        while( !lobby.IsStandbyPreBattle() ){
            CheckMatchingTimeout( roomPlayer , true );
            yield return null;
        }

        Room room = PhotonNetwork.room;
        if( room != null ){
            // The room is closed and hidden so no one can join mid-battle.
            room.IsOpen = false;
            room.IsVisible = false;
        }

        setupPlayer();
        _matchingWaitBridge.Destroy();
        while( !_matchingWaitBridge.IsDestroy() ){
            yield return null;
        }
        _matchingWaitBridge = null;
        setupDeckSystem();

        while (!SingletonMonoBehaviour<GlobalSpace>.Instance.getGameServer().isReadyGame()) {
            yield return null;
        }

            startDeck();

        // The master marks every seat without a human player as computer-driven; for example, 2
        // players give indices 3 and 4.
        if( PhotonNetwork.player == PhotonNetwork.masterClient ){
            int setPlayerCount = PhotonNetwork.room.PlayerCount;
            for (int i = setPlayerCount; i < maxPlayers; i++) {
                GirlObject girl = SingletonMonoBehaviour<GlobalSpace>.Instance.findGirl(i + 1);
                girl.setComDrive( true );
            }
        }
        setupComSetting();
        // true: the lobby standby state is reset for network matches.
        resetLobbySetting( lobby , true );
        // Set last, after the lobby reset.
        _networkGameStart = true;
    }

    #endregion  SETUP Game

    #region Phase

    //player
    public void reloadPhase(int nPlayerIndex) {
		// Reloads the phase of every deck whose girl has the given player index.
		for (int i = 0; i < m_listDeckSystem.Count; i++) {
			if (m_listDeckSystem [i].m_PlayerGirl.getPlayerIndex () == nPlayerIndex) {
				m_PhaseSystem.reloadPhase (m_listDeckSystem [i]);
			}
		}
    }

    /// <summary>
    /// Calls the same PhaseSystem.reloadPhase as reloadPhase, for decks whose girl has the given
    /// index.
    /// </summary>
    public void addCard(int nPlayerIndex) {
		for (int i = 0; i < m_listDeckSystem.Count; i++) {
			if (m_listDeckSystem [i].m_PlayerGirl.getPlayerIndex () == nPlayerIndex) {
				m_PhaseSystem.reloadPhase(m_listDeckSystem[i]);
			}
		}
	}

	/// <summary>
	/// Returns the first deck whose girl has the index, or null when none matches.
	/// </summary>
	public DeckSystem getDeckSystem( int nPlayerIndex ){
		for (int i = 0; i < m_listDeckSystem.Count; i++) {
			if (m_listDeckSystem [i].m_PlayerGirl.getPlayerIndex () == nPlayerIndex) {
				return m_listDeckSystem[i];
			}
		}
        return null;
	}
    #endregion

    // 変数
    public enum eGameState{
        /// <summary>
        /// Ordered as Update moves through a match; FORCE_QUIT is set only when the player loses a
        /// world match.
        /// </summary>
        kSTATE_NONE=0,
        kSTATE_SETUP_GS,
        kSTATE_START_GAME,
        kSTATE_END_GAME,

        kSTATE_END_RESULT,
        kSTATE_DESTROY,
        kSTATE_DESTROY_EXEC,
        kSTATE_DESTROY_EXEC_2,
        kSTATE_TERMINATE,
        kSTATE_FORCE_QUIT,
    };


    private eGameState m_eGameState = eGameState.kSTATE_NONE;

    //-------------
    //ゲーム設定
    //-------------
    private bool m_bStartGame = false;

    private MatchingWaitBridge _matchingWaitBridge;

    private float m_fMatchingSuccessTime;

    /// <summary>
    /// -1 until initializeGame stores the room's player count.
    /// </summary>
    int _worldRoomPlayerCount = -1;

    #region ゲーム情報

    private bool m_bMasterClient;
    private bool m_bMatchingView;

    private bool m_bComDrive;
    private bool m_bPlayerComDrive;     // プレイヤーもコンピューターのプレイにする場合

    //-------------
    // リスト
    //-------------
	private List<DeckSystem> m_listDeckSystem = null;

	private PhaseSystem m_PhaseSystem;

    /// <summary>
    /// Holds a player index from 1 to 4 after termination, or -1 before it.
    /// </summary>
    private int m_nWinPlayerIndex;  // 勝ちのプレイヤーインデックス

    // 後処理用
    private float m_fEndTime;

    private bool _nextErrorScene;
    private bool _successBattleSafeCode;

    /// <summary>
    /// Set only in the log upload callback; it gates leaving END_RESULT.
    /// </summary>
    private bool _successLogData;
    private bool _live2dDispose;

    private float _cycleDressTouchTime;
    private string _prefixLog = "_none";
    private LobbyCustom _lobby;
    GameObject _globalSpace;
    GameObject _eventSystem;
    GameObject _camerars;
    GameObject _backGround;

    private bool _forceQuitInfo;
    private bool _forceQuit;

    private bool _worldLose;
    private bool _worldMatch;
    /// <summary>
    /// Accumulated by CheckMatchingTimeout; 30 seconds total means timeout.
    /// </summary>
    private float _matchingTimeout;
    private bool _forceError;

    private bool _networkGameStart;


    #endregion

    // プレーヤー

    private string m_strPlayerName;
}
