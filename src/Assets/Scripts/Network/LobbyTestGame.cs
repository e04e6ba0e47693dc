/*
 * Runs the world-match lobby. Start asks the server for the player's battle-safe code, then either
 * settles an unfinished previous battle or spawns a GameEngine from a prefab. OnGUI then has
 * InReleaseLobby join either a single-player COM room or a class-banded random room. Update polls
 * that room until it fills or the match time runs out, then hands over to PlayerMatchWorld through
 * a MatchingCompleteBridge. Photon callbacks number the players, hand this lobby to the engine and
 * load LoadSequenceData when the room is left. The object survives scene loads, and a null
 * _gameEngine halts per-frame work.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LobbyTestGame : LobbyCustom {

	private GameObject _prefabGameEngine;
	/// <summary>
	/// Null until Start's server callback or SetupPlayerMatchWorld spawns an engine, and cleared
	/// when a match completes; Update and InReleaseLobby do nothing while it is null.
	/// </summary>
	private GameEngine _gameEngine = null;
	public GameObject DebugCardInput;

	private byte m_nMaxPlayer;
	private eMatchingStatus m_eMatchStatus;
	private float m_fUpdateInterval = 0.0f;

	/// <summary>
	/// Latched by the first InReleaseLobby call that has an engine, so later OnGUI frames do not
	/// join again.
	/// </summary>
	private bool m_bJoinRequest;
	private int m_nSelfRank;
	private int m_nSelfClass;
	private int m_nRoomDownTime;
	private bool m_bGuiltyNetwork;
	private float m_fRoomWaitTime;
	private float m_fMaxMatchTime;
	private float m_fMatchingTime;

	private bool _backGroundMatch=false;
	public bool ForceComMatch = false;

	public enum eMatchingStatus{
		kNONE,
		kENTRY,
		kCREATE_ROOM,
		kWAIT_ROOM,
		kJOIN_ROOM,
		kMATCH_FINISH,
	};

	public void Awake() {
		base.Awake();
		DontDestroyOnLoad(this.gameObject);
	}

	// Use this for initialization
	private bool _next = false;
	private bool _exit = false;
	public void Start () {
		m_bGuiltyNetwork = false;
		NetworkLogSystem.EnterWorldMatch();
		this._prefabGameEngine = Resources.Load<GameObject>("Prefab/Game/GameEnginePrefab");

		// The reply decides the path. "error" opens an error scene. Any value other than "NULL"
		// marks a battle that did not end normally, and with security on it is settled below.
		// Otherwise the engine is created.
		SingletonMonoBehaviour<SocialSv>.Instance.GetBattleSafeCode(SaveDataSystem.getUniqueCode(),()=>{
			if(SocialSv.getBattleSafeCode != "error"){
				m_bGuiltyNetwork = SocialSv.getBattleSafeCode != "NULL";
				if(m_bGuiltyNetwork && SingletonMonoBehaviour<SystemSetting>.Instance.bSecurity){
					/*
					 * 前回の対戦が正常に終了していない
					 * ① ネットワークの不正履歴を０に戻す
					 * ② strErrorMessage 表示用の文字を作る。
					 * ③ 残った計算を通す↓
					 * 　ランクを計算する　上げ分の削り
					 * 　月ランクを計算
					 * 　強制切断　BattleSafeCodeを NULL に戻す
					 */
					m_bGuiltyNetwork = false;
					// Settlement is a chain of server calls, each started from the previous call's
					// success. First the rank becomes rank minus LoseDown, clamped at 0 (rank 3
					// with LoseDown 5 gives 0). Then the monthly rank is set, a log entry is
					// written and the safe code is reset to "NULL". Finally the room is left and
					// ErrorWindow is shown. A failure at any step opens an error scene.
					int rank = SocialSv.UserData.Rank;
					rank = rank - SocialSv.UserData.LoseDown;
					if(rank < 0)rank=0;
					SingletonMonoBehaviour<SocialSv>.Instance.SetUserRank(SaveDataSystem.getUniqueCode(),rank,
						()=>{
							if(SocialSv.setUserRank){
								int monthlyRank = SocialSv.UserData.MonthlyRank + SocialSv.UserData.MonthlyLoseDown;
								if(monthlyRank < 0)monthlyRank=0;

								SingletonMonoBehaviour<SocialSv>.Instance.SetUserMonthlyRank(SaveDataSystem.getUniqueCode(),monthlyRank,
										()=>{
										if(SocialSv.setUserMonthlyRank){
											if(!_next){
												_next=true;
												SingletonMonoBehaviour<SocialSv>.Instance.SetLogData(SaveDataSystem.getUniqueCode(),"VS_NOT","BattleSafeCode",
												()=>{
												if(SocialSv.SuccessSetLogData){
													SingletonMonoBehaviour<SocialSv>.Instance.SetBattleSafeCode(SaveDataSystem.getUniqueCode(),"NULL",()=>{
														if(SocialSv.setBattleSafeCode){
															PhotonNetwork.LeaveRoom(true);
															SingletonMonoBehaviour<SystemSetting>.Instance.bYesNoWindow = false;
															SingletonMonoBehaviour<SystemSetting>.Instance.strErrorTitle = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorConnect);
															SingletonMonoBehaviour<SystemSetting>.Instance.strErrorMessage = SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorNotEndNormally);
															SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene ("ErrorWindow");
														}else{
															SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_LOBBY_TEST_GAME_SET_BATTLE_SAFE_CODE_GUILTY);
														}
													});
												}else{
													SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_LOBBY_TEST_GAME_SET_LOG);
												}
												});
											}
										}else{
											SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_LOBBY_TEST_SET_USER_RANK);
										}
									});
							}else{
								SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_LOBBY_TEST_SET_USER_RANK);
							}
						});
				}else{
					// The engine appears only once the server replies, so until then Update
					// returns early and InReleaseLobby does nothing.
					checkVersion();
					GameObject prefab;
					prefab = _prefabGameEngine;
					GameObject obj = Instantiate(prefab) as GameObject;
					_gameEngine = obj.GetComponent<GameEngine>();
					_gameEngine.SetPrefixLog("w");
					_gameEngine.showHelpMessage();
				}
			}else{
				SingletonMonoBehaviour<SceneSystem>.Instance.errorScene(SceneSystem.ERROR_LOBBY_TEST_GAME_GET_BATTLE_SAFE_CODE);
			};
		});
		SequenceSystem.SeqBattleType = SequenceSystem.eSeqBattleType.kSEQ_NORMAL_BATTLE;
		m_nMaxPlayer = 1;
		if(!SingletonMonoBehaviour<SystemSetting>.Instance.bDebug){
			Destroy(DebugCardInput);
			DebugCardInput = null;
		}
        if (SingletonMonoBehaviour<SystemSetting>.Instance.GameMode == SystemSetting.eGameMode.kGAME_TUTORIAL)
        {
			ForceComMatch = true;
		}

		m_nSelfRank = SocialSv.UserData.Rank;
		m_nSelfClass = SocialSv.UserData.Class;
		m_nRoomDownTime = SocialSv.MasterData.RoomDownTime;
		m_bJoinRequest = false;
		m_fRoomWaitTime = 0.0f;
		m_fMatchingTime = 0.0f;
		m_fMaxMatchTime = SocialSv.MasterData.MaxMatchTime;
		m_eMatchStatus = eMatchingStatus.kENTRY;
		m_fUpdateInterval = 0.0f;
    }

    void OnDestroy()
    {
        NetworkLogSystem.LeaveWorldMatch();
        Debug.Log("LobbyTestDestroy");
    }

    /** 毎フレーム呼ばれる */
	public void Update() {

        if (_gameEngine == null)
        {
            return;
        }

		CheckDisconnectedPlayer( !_gameEngine.NetworkGameStart );

		if(_backGroundMatch){
			// Only the master client lowers the room rank, and the timer restarts after each call,
			// so it fires every m_nRoomDownTime seconds.
			if(PhotonNetwork.inRoom && PhotonNetwork.isMasterClient && SingletonMonoBehaviour<SystemSetting>.Instance.bRelease){
				m_fRoomWaitTime += Time.deltaTime;
				if(m_fRoomWaitTime > m_nRoomDownTime){
					downRoomRank();
					m_fRoomWaitTime = 0.0f;
				}
			}
			if(PhotonNetwork.inRoom && SingletonMonoBehaviour<SystemSetting>.Instance.bRelease){
				bool bComplete=false;
				m_fMatchingTime += Time.deltaTime;
				// Expects the room to carry a bool "Match" property; a completing client sets it
				// so the other members complete too.
				bool compFlag = (bool)PhotonNetwork.room.CustomProperties["Match"];

				// Once time is up or the flag is set, two or more players start the match and a
				// lone player closes the room; before that, only a full room starts. For example,
				// max 4 with 3 present waits for the timeout, then starts with 3.
				if(m_fMatchingTime > m_fMaxMatchTime || compFlag){
					if(PhotonNetwork.room.PlayerCount >= 2){
						bComplete = true;
					}else{
						ResetBackGroundMatch();
					}
				}else{
					if(PhotonNetwork.room.PlayerCount == PhotonNetwork.room.MaxPlayers){
						bComplete = true;
					}
				}

				// Handover: clearing _gameEngine stops further polling, the room is flagged,
				// closed and hidden, and the next scene is requested only when the bridge's play
				// ends.
				if(bComplete && !_next){
					_next = true;
					_gameEngine = null;
					SingletonMonoBehaviour<SoundManager>.Instance.stopBgmBattle();
					MatchingCompleteBridge bridge = MatchingCompleteBridge.Instantiate();
					Room room = PhotonNetwork.room;
					ExitGames.Client.Photon.Hashtable hash = room.CustomProperties;
					compFlag = true;
					hash["Match"] = compFlag;
					room.SetCustomProperties(hash);
					ResetBackGroundMatch();
					bridge.SetPlayEnd(()=>{
						SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene ("PlayerMatchWorld");
					});
				}
			}
		}
		if(_gameEngine != null){
			// Handled once via _exit. A force quit goes straight to LoadSequenceData in the result
			// state; otherwise leaving the room lets OnLeftRoom change the scene.
			if(_gameEngine.isTerminate() || _gameEngine.ForceQuitInfo){
				_destroy = true;
                if (!_exit)
                {
                    _exit = true;
                    if (_gameEngine.ForceQuitInfo)
                    {
                        Debug.Log("ForceQuit");
                        SingletonMonoBehaviour<ResourceManager>.Instance.ResourceState = ResourceManager.eResourceState.kSTATE_RESULT;
						SingletonMonoBehaviour<SystemSetting>.Instance.bComDrive = _gameEngine.IsComDrive();
                        SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("LoadSequenceData");
                    }
                    else
                    {
                        PhotonNetwork.LeaveRoom(true);
                    }
                }
			}
		}
	}

	public void OnGUI() {

		base.OnGUI();

		if (PhotonNetwork.insideLobby) {
			if( SingletonMonoBehaviour<SystemSetting>.Instance.bRelease || SingletonMonoBehaviour<SystemSetting>.Instance.GameMode == SystemSetting.eGameMode.kGAME_TUTORIAL){
				InReleaseLobby();
			}
		}
		
		if(cDefine.Debug){
			if(PhotonNetwork.room != null){
				if(SingletonMonoBehaviour<SystemSetting>.Instance.GameMode != SystemSetting.eGameMode.kGAME_TUTORIAL && cDefine.DebugWord){
					ExitGames.Client.Photon.Hashtable room_customProperty = PhotonNetwork.room.CustomProperties;
					if(room_customProperty.Count > 0 && room_customProperty["C0"]!=null){
						int room_rank = (int)room_customProperty["C0"];
						GUILayout.Label("room rank:"+room_rank);
					}
				}
			}	
			if (PhotonNetwork.insideLobby) {
				if( SingletonMonoBehaviour<SystemSetting>.Instance.GameMode != SystemSetting.eGameMode.kGAME_TUTORIAL && !SingletonMonoBehaviour<SystemSetting>.Instance.bRelease){
					InLobby();
				}
			} else {
				Room room = PhotonNetwork.room;
				if( SingletonMonoBehaviour<SystemSetting>.Instance.GameMode != SystemSetting.eGameMode.kGAME_TUTORIAL && cDefine.DebugWord && !SingletonMonoBehaviour<SystemSetting>.Instance.bRelease){
					if( null == room) { return; }
					GUILayout.Label(room.name);
					GUILayout.Label("playercount" + room.playerCount + "/" + room.maxPlayers);
					if (GUILayout.Button("leave room")) {
						PhotonNetwork.LeaveRoom(true);
					}
				}
			}
		}
	}

	///
	/// ルームに参加した
	///
	public override void OnJoinedRoom() {
		this.addLog( "JoinedRoom" );
		NetworkLogSystem.JoinRoom();

		//必要なカスタムプロパティ追加
		int i=0;
		// Numbers players from 1 in player-list order and stores the number as PlayerIndex,
		// replacing any old value; two players get 1 and 2.
		foreach( PhotonPlayer key in PhotonNetwork.playerList ){
			i++;
			ExitGames.Client.Photon.Hashtable customProperty = key.CustomProperties;
			if( customProperty["PlayerIndex"] != null ){
				customProperty.Remove( "PlayerIndex" );
			}
			customProperty.Add( "PlayerIndex" , i );
			key.SetCustomProperties(customProperty);
		}

		AddCustomProperties();
		_gameEngine.initilzieComGame( this );

        if (this._gameEngine.isMasterClient())
        {
            this.addLog("MasterClient");
        }

		addLog("List:" + PhotonNetwork.playerList.Length );
	}

	///
	/// ルームから退出した
	///
	
	public override void OnLeftRoom() {
		NetworkLogSystem.LeaveRoom();
		// Picks the error state if the engine flagged ForceError, otherwise the result state, and
		// keeps the engine's COM-drive setting before loading LoadSequenceData.
		ResourceManager.eResourceState nextState = ResourceManager.eResourceState.kSTATE_RESULT;
        if (_gameEngine != null)
        {
			 SingletonMonoBehaviour<SystemSetting>.Instance.bComDrive = _gameEngine.IsComDrive();
        }
		if (_gameEngine != null && _gameEngine.ForceError) nextState = ResourceManager.eResourceState.kSTATE_ERROR;
		SingletonMonoBehaviour<ResourceManager>.Instance.ResourceState = nextState;

		SceneManager.LoadScene("LoadSequenceData");
		this.addLog( "LeftRoom" );
	}
	
    ///
    /// ランダムマッチングでルームへの入場に失敗時
    ///
	public void OnPhotonRandomJoinFailed() {
		// そんなルーム無いから新規で作るか
		this.addLog( "RandomJoinFailed" );
		// Creates a room at the higher of own class and the COM class border; class 2 with border
		// 5 uses 5.
		if(SingletonMonoBehaviour<SystemSetting>.Instance.bRelease){
			createRandomMatchRoom( this.m_nMaxPlayer , Mathf.Max(m_nSelfClass , SocialSv.MasterData.ComClassBorder ) , true );
		}else{
			createDevelopRoom( null , m_nMaxPlayer );
		}
	}

	public void InLobby() {
		if (GUILayout.Button("max player 1", GUILayout.Height(50))) {
			m_nMaxPlayer = 1;
		}
		if (GUILayout.Button("max player 2", GUILayout.Height(50))) {
			m_nMaxPlayer = 2;
		}
		if (GUILayout.Button("max player 3", GUILayout.Height(50))) {
			m_nMaxPlayer = 3;
		}
		if (GUILayout.Button("max player 4", GUILayout.Height(50))) {
			m_nMaxPlayer = 4;
		}
		if (GUILayout.Button("com player 4", GUILayout.Height(50))) {
			m_nMaxPlayer = 1;
		}
		if (GUILayout.Button("com player 1", GUILayout.Height(50))) {
			m_nMaxPlayer = 1;
		}
		if (GUILayout.Button("join random", GUILayout.Height(50))) {
			if(DebugCardInput != null){
				Destroy(DebugCardInput);
				DebugCardInput = null;
			}
			PhotonNetwork.JoinRandomRoom();
		}
	}

	/// <summary>
	/// Stops Update's polling and closes and hides the room so no one else joins; used after a lone
	/// timeout and after a match completes.
	/// </summary>
	private void ResetBackGroundMatch(){
		this._backGroundMatch = false;
		Room room = PhotonNetwork.room;
		if(room != null){
			room.IsOpen = false;
			room.IsVisible = false;
		}
	}

	///
	/// リリース中ロビーでの処理
	///
	public void InReleaseLobby(){
		if(this._gameEngine != null){
			if(this.m_bJoinRequest == false){
				// Precedence groups this as (class below border and a saved COM battle) or
				// ForceComMatch, so the tutorial flag alone forces the COM room.
				if(m_nSelfClass < SocialSv.MasterData.ComClassBorder && SaveDataSystem.isComBattle() || ForceComMatch)
                {
					//送り込みCOM戦の場合はCOM戦
					this._backGroundMatch = false;
					this.m_nMaxPlayer = 1;
					_gameEngine.setComDrive(false);
					createRandomMatchRoom( this.m_nMaxPlayer , this.m_nSelfClass, false );
				}else{
					//ロビーでランダムマッチに参加する為に立候補
					this._backGroundMatch = true;
					SaveDataSystem.unsetComBattle();
					
					//仮固定値で本来は全員4人で確定で良い
					m_nMaxPlayer = 4;
					//マッチ幅
					int width			= SocialSv.MasterData.MatchWidth;
					//最低クラス幅
					int class_bottom 	= Mathf.Max(m_nSelfClass , SocialSv.MasterData.ComClassBorder);
					//計算したクラス
					int class_min 		= class_bottom - width;
					int class_max 		= class_bottom + width;
					if(class_min <= 0)class_min = 0;
					joinRandomMatchRoom( class_min , class_max );
				}
			}
			this.m_bJoinRequest = true;
		}
		return;
	}

	/// <summary>
	/// Builds a new engine for the matched room, sized to its current player count; needs an active
	/// room since it reads PhotonNetwork.room.
	/// </summary>
	public void SetupPlayerMatchWorld() {
		this.StopAllCoroutines();
		this._backGroundMatch = false;
		GameObject prefab;
		prefab = _prefabGameEngine;
		GameObject obj = Instantiate(prefab) as GameObject;
		_gameEngine = obj.GetComponent<GameEngine>();
		_gameEngine.SetPrefixLog("w");
		this._gameEngine.initializeGame(this, PhotonNetwork.room.PlayerCount, true );
	}
}
