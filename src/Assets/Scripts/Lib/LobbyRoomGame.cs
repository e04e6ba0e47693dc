/*
 * Runs a four-player Photon friend-room lobby. The host side picks a random four-digit room number
 * and creates the room, while the joining side types that number on a keypad and joins it.
 * startLobby builds the background and back button, then either the host lobby panel or the
 * keypad, chosen by SystemSetting.bRoomMake. Each frame, Update rebuilds the player slots from
 * every player's custom properties and sets m_eLobbyState from Photon's lobby and room flags.
 * OnGUI then acts on that state: it creates the room, refreshes the keypad, enables Start, or,
 * after executeGame, waits before loading RoomGame.
 */
using UnityEngine;
using System.Collections;

using ExitGames.Client.Photon;

public class LobbyRoomGame : LobbyCustom
{
	/// <summary>
	/// Room capacity, passed to createFriendRoom as a byte.
	/// </summary>
	int m_nRoomPlayerCount = 4;
	/// <summary>
	/// Countdown in seconds for republishing the local player name. It starts at 0, so the first
	/// in-room frame sends at once, and it resets to 1 after each send.
	/// </summary>
	float playerNameSendCycle = 0;
	/// <summary>
	/// The four-digit room number. The host fills it randomly, while the joiner builds it one
	/// keypad digit at a time. It is also shown on the lobby panel and put into the tweet.
	/// </summary>
	string m_strRoomNo = string.Empty;
	
	/// <summary>
	/// startLobby sets NONE. Update sets LOBBY, LOBBY_INPUT or ROOM. executeGame sets GAME. OnGUI
	/// or setGameLobby sets GAME_ROOM, which stops most of the work in Update and OnGUI.
	/// </summary>
	public enum eLobbyState
	{
		kSTATE_NONE			= 0,
		kSTATE_LOBBY		= 1,
		kSTATE_LOBBY_INPUT	= 2,
		kSTATE_ROOM			= 3,
		kSTATE_GAME			= 4,
		kSTATE_GAME_ROOM	= 5,
	}
	
	eLobbyState			m_eLobbyState = eLobbyState.kSTATE_NONE;
	/// <summary>
	/// Seconds elapsed since executeGame; OnGUI compares it against 3 before moving on.
	/// </summary>
	float				m_fMatchingSuccessViewTime = 0;
	int					m_nInitializeCount = 0;
	
	/// <summary>
	/// Set after createFriendRoom succeeds, so OnGUI creates the host room only once.
	/// </summary>
	bool				m_bMakeRoom = false;
	
	/// <summary>
	/// Timer that refreshes the keypad display every 3 seconds in LOBBY_INPUT;
	/// OnPhotonJoinRoomFailed resets it.
	/// </summary>
	float				m_fUpdateCycle = 0;
	
	public GameObject m_Camera;

	RoomMatchBackgroundBridge	_roomBackgroundBridge;
	RoomMatchBackBtnBridge		_roomBackBtnBridge;

	RoomLobbyBridge				_roomLobbyBridge;
	RoomNumberEnterBridge		_roomNumberEnterBridge;
	/// <summary>
	/// Makes createLobby run only once until resetLobby clears this flag.
	/// </summary>
	bool						_createLobby=false;
	/// <summary>
	/// Set once Update is waiting to build the lobby panel inside a room; while it is true,
	/// enterRoom skips starting another internal fade.
	/// </summary>
	bool						_fadeInternal=false;
	/// <summary>
	/// Recomputed by OnGUI in ROOM state and pushed to the Start button each frame by Update.
	/// </summary>
	bool						_StartBtn = false;

	/// <summary>
	/// オブジェクトの製造
	/// </summary>
	/// <returns></returns>
	public static LobbyRoomGame Instantiate()
	{
		// The prefab must carry a LobbyRoomGame component for the returned reference to be usable.
		GameObject obj						= Resources.Load<GameObject>("Prefab/Game/LobbyRoom/LobbyRoom");
		GameObject inst						= GameObject.Instantiate(obj) as GameObject;
		return inst.GetComponent<LobbyRoomGame>();
	}
	
	public void Awake()
	{
		NetworkLogSystem.EnterRoomMatch();

		m_eLobbyState = eLobbyState.kSTATE_NONE;
		m_fMatchingSuccessViewTime = 0;
		m_bMakeRoom = false;
		m_fUpdateCycle = 0;

		// Keeps the lobby alive across scene loads; back destroys it explicitly.
		GameObject.DontDestroyOnLoad(gameObject);
	}

	void OnDestroy()
	{
		NetworkLogSystem.LeaveRoomMatch();

		Debug.Log("LobbyDestroy");
	}

	/// <summary>
	/// ロビーのゲーム状態
	/// </summary>
	public void setGameLobby()
	{
		m_eLobbyState = eLobbyState.kSTATE_GAME_ROOM;
	}
	/// <summary>
	/// Returns to ROOM state and destroys each of the four UI bridges, nulling each reference so
	/// createLobby and Update can rebuild them later.
	/// </summary>
	public void resetLobby()
	{
		_createLobby=false;
		m_eLobbyState = eLobbyState.kSTATE_ROOM;

		ResetStandby();
		if( _roomBackgroundBridge!=null )
		{
			GameObject.Destroy(_roomBackgroundBridge.gameObject);
			_roomBackgroundBridge=null;
		}
		if( _roomBackBtnBridge!=null )
		{
			GameObject.Destroy(_roomBackBtnBridge.gameObject);
			_roomBackBtnBridge=null;
		}
		if( _roomLobbyBridge!=null )
		{
			GameObject.Destroy(_roomLobbyBridge.gameObject);
			_roomLobbyBridge=null;
		}
		if( _roomNumberEnterBridge!=null )
		{
			GameObject.Destroy(_roomNumberEnterBridge.gameObject);
			_roomNumberEnterBridge=null;
		}
	}
	
	/// <summary>
	/// ロビー（部屋作成側のロビー
	/// </summary>
	void createLobby()
	{
		if( _createLobby==true )
		{
			return;
		}

		// Swaps the keypad for the lobby panel when a joiner arrives in a room.
		if( _roomNumberEnterBridge )
		{
			//一旦削除する
			GameObject.Destroy(_roomNumberEnterBridge.gameObject);
		}
		
		_roomLobbyBridge = RoomLobbyBridge.Instantiate();
		_createLobby = true;

		// Bridge slots are numbered 1 to 4, matching the PlayerIndex values OnJoinedRoom hands out
		// starting at 1.
		for (int i=0; i < 4; i++)
		{
			_roomLobbyBridge.setPlayerName(i+1, SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Waiting));
			_roomLobbyBridge.setPlayerNameEnable(i+1, false);
			_roomLobbyBridge.setPlayerPanelStandby(i+1, false);
		}

		// スタートボタン
		_StartBtn=false;
		_roomLobbyBridge.setStartButton( this.startBtn );
		// Start stays disabled until OnGUI sees every player with RoomState "Room".
		_roomLobbyBridge.setStartButtonEnable(_StartBtn);

		_roomLobbyBridge.setRoomId("----");

		// Expects a TwitterConnector on the same GameObject.
		TwitterConnector tw = GetComponent<TwitterConnector>();
		tw.SetLobby();

		// Tweet
		_roomLobbyBridge.setTweetButton( tw.Tweet );
		_roomLobbyBridge.setTweetButtonEnable(false);

		// Tweet[PC]
		_roomLobbyBridge.setTweetButton( this.OnClickTweetPC );

		// NONE means the host built the panel directly from startLobby; ROOM means Update built it
		// after joining, giving text such as "<PlayerWait> 2/4".
		switch( m_eLobbyState )
		{
			case eLobbyState.kSTATE_NONE:
				setHelpText(SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.LobbyConnect));
			break;

			case eLobbyState.kSTATE_ROOM:
				setHelpText(SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.PlayerWait)+" "+PhotonNetwork.playerList.Length+"/4");
			break;
		}
	}

	public void startLobby()
	{
		m_nInitializeCount++;

		m_eLobbyState = eLobbyState.kSTATE_NONE;

		// RoomState is reset only when the key already exists; players without it get it in
		// OnJoinedRoom.
		object roomState = PhotonNetwork.player.CustomProperties["RoomState"];

		if (roomState != null)
		{
			ExitGames.Client.Photon.Hashtable d = PhotonNetwork.player.CustomProperties;
			d["RoomState"] = "Room";
			PhotonNetwork.player.SetCustomProperties(d);
		}

		_roomBackgroundBridge = RoomMatchBackgroundBridge.Instantiate();
		
		_roomBackBtnBridge = RoomMatchBackBtnBridge.Instantiate();
		_roomBackBtnBridge.setBackBtn( this.backBtn );

		// bRoomMake true means host, which gets the lobby panel; false means joiner, which gets
		// the keypad.
		if( SingletonMonoBehaviour<SystemSetting>.Instance.bRoomMake==true )
		{
			createLobby();
		}
		else
		{
			_roomNumberEnterBridge = RoomNumberEnterBridge.Instantiate();
			_roomNumberEnterBridge.setBtn0( this.btn0 );
			_roomNumberEnterBridge.setBtn1( this.btn1 );
			_roomNumberEnterBridge.setBtn2( this.btn2 );
			_roomNumberEnterBridge.setBtn3( this.btn3 );
			_roomNumberEnterBridge.setBtn4( this.btn4 );
			_roomNumberEnterBridge.setBtn5( this.btn5 );
			_roomNumberEnterBridge.setBtn6( this.btn6 );
			_roomNumberEnterBridge.setBtn7( this.btn7 );
			_roomNumberEnterBridge.setBtn8( this.btn8 );
			_roomNumberEnterBridge.setBtn9( this.btn9 );
			_roomNumberEnterBridge.setBtnBack( this.backspace );
			_roomNumberEnterBridge.setBtnEnter( this.enterRoom );

			_roomNumberEnterBridge.setRoomId("----");
			_roomNumberEnterBridge.setHelpText(SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.EnterRoomId));
		}
	}
	
	// Use this for initialization
	public void Start ()
	{
		// Marks the battle type as a room battle before the version check runs.
		SequenceSystem.SeqBattleType = SequenceSystem.eSeqBattleType.kSEQ_ROOM_BATTLE;

		checkVersion();
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// Set by back, which stops all per-frame work while the object is being destroyed.
		if( _destroy==true )
		{
			return;
		}

		if( m_eLobbyState == eLobbyState.kSTATE_GAME_ROOM )
		{
			return;
		}

		// Every slot is cleared to Waiting before the loop below refills it, so a player who left
		// shows Waiting again on the next frame.
		if( _roomLobbyBridge!=null )
		{
			_roomLobbyBridge.setStartButtonEnable(_StartBtn);
		
			// 待機中については削除を起こなう
			for (int i=0; i < 4; i++)
			{
				_roomLobbyBridge.setPlayerName(i+1, SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.Waiting));
				_roomLobbyBridge.setPlayerNameEnable(i+1, false);
			}
		}

		foreach (PhotonPlayer player in PhotonNetwork.playerList)
		{
			//プレイヤー名の取得
			if( _roomLobbyBridge!=null )
			{
				object playerIndex = player.CustomProperties["PlayerIndex"];

				if (playerIndex != null)
				{
					// PlayerIndex is written as an int by OnJoinedRoom, so the unboxing cast
					// matches.
					int nPlayerIndex = (int)playerIndex;
					_roomLobbyBridge.setPlayerName(nPlayerIndex, (string)player.CustomProperties["PlayerName"]);
					_roomLobbyBridge.setPlayerNameEnable(nPlayerIndex, true);

					// The panel shows standby only when StandbyRoom is exactly "ON".
					_roomLobbyBridge.setPlayerPanelStandby(nPlayerIndex, (string)player.CustomProperties["StandbyRoom"] == "ON");
				}
			}
		}

		// Once in GAME, Photon's lobby and room flags no longer change the state.
		if( m_eLobbyState != eLobbyState.kSTATE_GAME )
		{
			if (PhotonNetwork.insideLobby)
			{
				if( SingletonMonoBehaviour<SystemSetting>.Instance.bRoomMake==false )
				{
					m_eLobbyState = eLobbyState.kSTATE_LOBBY_INPUT;
				}
				else
				{
					m_eLobbyState = eLobbyState.kSTATE_LOBBY;
				}
			}
			else if (PhotonNetwork.inRoom)
			{
				Room vRoom = PhotonNetwork.room;

				if (vRoom != null)
				{
					// Until standby, the room stays open but unlisted, so only a JoinRoom with the
					// known number reaches it.
					if( IsStandbyRoom()==false )
					{
						vRoom.IsOpen = true;
						vRoom.IsVisible = false;
					}
				}
				
				m_eLobbyState = eLobbyState.kSTATE_ROOM;

				playerNameSendCycle -= Time.deltaTime;
				if (playerNameSendCycle <= 0)
				{
					playerNameSendCycle = 1.0f;       
					PhotonPlayer vPlayer = PhotonNetwork.player;
					ExitGames.Client.Photon.Hashtable properties = vPlayer.CustomProperties;					// 自分の情報

					if (properties["PlayerName"] != null)
					{
						// Removed first because Hashtable.Add throws on a key that already exists.
						properties.Remove("PlayerName");                                           
					}

					properties.Add("PlayerName", SocialSv.UserData.Name);

					PhotonNetwork.player.SetCustomProperties(properties);
				}
				
				// A joiner has no lobby panel yet; building it waits until SceneSystem reports
				// isExecScene, and then a fade-in is requested.
				if( _roomLobbyBridge==null )
				{
					_fadeInternal=true;
					if( SingletonMonoBehaviour<SceneSystem>.Instance.isExecScene() == true )
					{
						createLobby();
						
						// フェードイン開始
						SingletonMonoBehaviour<SceneSystem>.Instance.fadeInReq();
					}
				}
				else
				{
					_roomLobbyBridge.setRoomId(m_strRoomNo);
				}
			}
		}
	}

	public void OnGUI()
	{
		base.OnGUI();
		// Disconnect checks run even in GAME_ROOM, before the early return below.
		CheckDisconnectedPlayer(true);

		if( m_eLobbyState == eLobbyState.kSTATE_GAME_ROOM )
		{
			return;
		}

		if( cDefine.Debug == true )
		{
			foreach (PhotonPlayer player in PhotonNetwork.playerList)
			{
				object playerName = player.CustomProperties["PlayerName"];
				object playerIndex = player.CustomProperties["PlayerIndex"];

				if (playerName != null && playerIndex != null)
				{
					// Debug label in the form "name:index".
					GUILayout.Label((string)playerName + ":" + (int)playerIndex);
				}
			}	
		}


		if( _destroy==true )
		{
			return;
		}

		switch( m_eLobbyState )
		{
			case eLobbyState.kSTATE_LOBBY:

				// まだ作ってない？
				if( false==m_bMakeRoom )
				{
					// Appends four random digits from 0 to 9, e.g. "0427"; leading zeros are kept.
					for(int i=0; i<4; ++i )
					{
						m_strRoomNo += UnityEngine.Random.Range( 0 , 10 );

					}

					// If creation fails, a fresh number is drawn and creation is retried within
					// this same OnGUI call until createFriendRoom returns true.
					while( false==createFriendRoom( m_strRoomNo , (byte)m_nRoomPlayerCount ) )
					{
						m_strRoomNo = string.Empty;
						for(int i=0; i<4; ++i )
						{
							m_strRoomNo += UnityEngine.Random.Range( 0 , 10 );

						}
					}

					m_bMakeRoom = true;
				}
			break;
			
			case eLobbyState.kSTATE_LOBBY_INPUT:

				m_fUpdateCycle += Time.deltaTime;
				if( m_fUpdateCycle > 3.0f )
				{
					setRoomId( m_strRoomNo );
					m_fUpdateCycle=0;
				}
			break;

			case eLobbyState.kSTATE_ROOM:

				// ロビーの状態（ボタンの表示

				if( _roomLobbyBridge!=null )
				{
					_roomLobbyBridge.setTweetButtonEnable(true);
				}

	
				
				// Start is enabled only if every player's RoomState is "Room"; a missing value or
				// any other value disables it.
				_StartBtn = true;
				
				foreach (PhotonPlayer player in PhotonNetwork.playerList)
				{
					if( _roomLobbyBridge!=null )
					{
						//人数確認用
						object oState = player.CustomProperties["RoomState"];
						if( oState!=null )
						{
							if( (string)oState != "Room" )
							{
								_StartBtn=false;
							}
						}
						else
						{
							_StartBtn = false;
						}
					}
				}
				
				if( _roomLobbyBridge!=null )
				{
					_roomLobbyBridge.setStartButtonEnable(_StartBtn);
				}
			
					//ロビーの状態（ボタンの表示

					setHelpText(SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.PlayerWait)+" "+PhotonNetwork.playerList.Length+"/4");
			break;

			case eLobbyState.kSTATE_GAME:
				m_fMatchingSuccessViewTime += Time.deltaTime;
				// After 3 seconds, the RoomGame scene is requested only once the room is in
				// standby; until then the check repeats every frame.
				if (m_fMatchingSuccessViewTime > 3.0f)
				{
					if(IsStandbyRoom() == true)
					{
						m_eLobbyState = eLobbyState.kSTATE_GAME_ROOM;
						SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("RoomGame",false);
					}
				}
			break;
			}
	}
	
	public void executeGame()
	{
		// 画面のフェードを戻しておく
		SingletonMonoBehaviour<SceneSystem>.Instance.resetFadeInternal();

		// ゲームスタート
		m_eLobbyState = eLobbyState.kSTATE_GAME;
		// Restarts the delay OnGUI measures in GAME state.
		m_fMatchingSuccessViewTime = 0;

		SetStandbyRoom();
	}

	/// <summary>
	/// 部屋の番号表示
	/// </summary>
	/// <param name="text"></param>
	void setRoomId(string text)
	{
		// Pads m_strRoomNo with dashes to four characters, e.g. "42" becomes "42--".
		string view = m_strRoomNo;
		if( view.Length < 4 )
		{
			int count = 4-view.Length;
			for(int i=0; i<count; ++i)
			{
				view += "-";
			}
		}
		_roomNumberEnterBridge.setRoomId(view);
	}

	/// <summary>
	/// 部屋番号のクランプ処理
	/// </summary>
	void clampRoomNo()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.createDecide();
		
		// Typing a fifth digit drops it: "1234" plus "5" becomes "12345", which is cut back to
		// "1234".
		if( m_strRoomNo.Length > 4 )
		{
			m_strRoomNo = m_strRoomNo.Substring( 0 , 4 );
		}
	
		setRoomId( m_strRoomNo );
	}

	/// <summary>
	/// ゲームスタート(ボタン)
	/// </summary>
	void startBtn()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.createDecide();
		setHelpText(SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.PleaseWait));
		executeGame();
		// Because the state is now GAME, OnGUI no longer recomputes _StartBtn, so the button stays
		// disabled.
		_StartBtn=false;
		_roomLobbyBridge.setStartButtonEnable(_StartBtn);
	}

	/// <summary>
	/// ヘルプテキストの書き換え
	/// </summary>
	/// <param name="text"></param>
	void setHelpText(string text)
	{
		// Updates whichever panel currently exists.
		if( _roomNumberEnterBridge!=null )
		{
			_roomNumberEnterBridge.setHelpText(text);
		}
		if( _roomLobbyBridge!=null )
		{
			_roomLobbyBridge.setHelpText(text);
		}
	}

	void backBtn()
	{
		back( true );
	}

	/// <summary>
	/// 戻る
	/// </summary>
	public void back( bool sound )
	{
		if( sound == true )
		{
			SingletonMonoBehaviour<SoundManager>.Instance.createDecide();
		}
			
		// Order matters: the bridges are torn down first, _destroy then halts Update and OnGUI,
		// and only afterwards is the room left and Title requested.
		resetLobby();

		Destroy(gameObject);
		_destroy=true;
		
		PhotonNetwork.LeaveRoom(true);
		
		SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("Title",false);
	}
	
	void backspace()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.createDecide();
		// An empty number is left unchanged; otherwise the last digit is removed.
		int nLength = m_strRoomNo.Length;
		if( nLength > 0 )
		{
			m_strRoomNo = m_strRoomNo.Substring( 0 , nLength-1 );
		}
		
		setRoomId( m_strRoomNo );
	}
	void btn0()
	{
		// Each digit button appends its digit, then clamps to four digits and refreshes the
		// display.
		m_strRoomNo += "0"; clampRoomNo();
	}
	void btn1()
	{
		m_strRoomNo += "1"; clampRoomNo();
	}
	void btn2()
	{
		m_strRoomNo += "2"; clampRoomNo();
	}
	void btn3()
	{
		m_strRoomNo += "3"; clampRoomNo();
	}
	void btn4()
	{
		m_strRoomNo += "4"; clampRoomNo();
	}
	void btn5()
	{
		m_strRoomNo += "5"; clampRoomNo();
	}
	void btn6()
	{
		m_strRoomNo += "6"; clampRoomNo();
	}
	void btn7()
	{
		m_strRoomNo += "7"; clampRoomNo();
	}
	void btn8()
	{
		m_strRoomNo += "8"; clampRoomNo();
	}
	void btn9()
	{
		m_strRoomNo += "9"; clampRoomNo();
	}
	void enterRoom()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.createDecide();

		// A partial number such as "42" is still sent; nothing is sent when no digit was typed or
		// the client is outside the lobby.
		if( m_strRoomNo != string.Empty )
		{
			//ロビーに実際にいるかどうか
			if (PhotonNetwork.insideLobby)
			{
				if( _fadeInternal==false )
				{
					SingletonMonoBehaviour<SceneSystem>.Instance.fadeInternal();
				}
				
				// The typed number is used as the room name; a failed join arrives in
				// OnPhotonJoinRoomFailed.
				PhotonNetwork.JoinRoom(m_strRoomNo);             // 入室部屋名チェック
			}
		}
	}

	public override void OnPhotonJoinRoomFailed(object[] codeAndMsg)
	{
		m_fUpdateCycle=0;
		setHelpText(SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.NotRoomId));
		
		// Fades back in after the fade that enterRoom started.
		SingletonMonoBehaviour<SceneSystem>.Instance.fadeInReq();
		
		Debug.Log("Error room not found");
	}

	/// <summary>
	/// ルームに参加できた時のコールバック
	/// </summary>
	public override void OnJoinedRoom()
	{
		NetworkLogSystem.JoinRoom();

		//ルーム内の全員のインデックスを再取得して設定
		int nCount = 0;

		// Renumbers every player from 1 in playerList order, e.g. three players get 1, 2 and 3.
		// The local player also gets RoomState "Room", which OnGUI requires before enabling Start.
		foreach (PhotonPlayer player in PhotonNetwork.playerList)
		{
			nCount++;

			ExitGames.Client.Photon.Hashtable g = player.CustomProperties;

			if (g["PlayerIndex"] != null)
			{
				g.Remove("PlayerIndex");
			}

			g.Add("PlayerIndex", nCount);

			player.SetCustomProperties(g);
			
			if( player==PhotonNetwork.player )
			{
				ExitGames.Client.Photon.Hashtable d = player.CustomProperties;
				if (d["RoomState"] != null)
				{
					d.Remove("RoomState");
				}
				
				d.Add("RoomState", "Room");
				player.SetCustomProperties(d);
			}
		}

		AddCustomProperties();

		addLog("JoinedRoom");
		addLog("List:"+PhotonNetwork.playerList.Length);
	}

	/// <summary>
	/// ランダムで部屋に参加できなかった時のコールバック
	/// </summary>
	public void OnPhotonRandomJoinFailed()
	{
		addLog("RandomJoinFailed");
	}

	public override void OnLeftRoom()
	{
		NetworkLogSystem.LeaveRoom();
	}

	public void OnClickTweetPC()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.createDecide();

		// The localized tweet text gets the room number inserted, is URL-escaped, and is opened as
		// a tweet intent in the browser.
		string strTweet = string.Format(SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.TwitterRoomPC),m_strRoomNo);
		Application.OpenURL ("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL (strTweet));
		
	}
}
