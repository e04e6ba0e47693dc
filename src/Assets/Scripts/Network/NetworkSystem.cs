/*
 * Connects this client to Photon as soon as the component is enabled and joins one SQL-typed lobby
 * once the master server answers. Rank-based matchmaking runs through that lobby:
 * joinRandomMatchRoom filters rooms on the integer property "C0", and OnPhotonRandomJoinFailed
 * falls back to createRandomMatchRoom. The friend, develop and hidden room helpers create rooms
 * without that lobby. Connection failures and drops are routed to error scenes through
 * SceneSystem, with the error text placed in SystemSetting first. A newest-first text log is
 * collected by addLog and drawn by OnGUI only under the debug flags.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Photon;

public class NetworkSystem : PunBehaviour 
{	
	/// <summary>
	/// Log text with the newest entry first; it is only read by OnGUI.
	/// </summary>
	private string m_strLogText;
	/// <summary>
	/// While true, OnDisconnectedFromPhoton does nothing; it is protected so a subclass can set it.
	/// </summary>
	protected bool _destroy = false;

	/// <summary>
	/// Player count recorded by the previous CheckDisconnectedPlayer(true) call; starting at 0
	/// means the first check never renumbers anyone.
	/// </summary>
	private int _roomPlayerCount = 0;

	public void addLog(string log)
	{
		// Prepends, so logging "A" and then "B" gives "B\r\nA\r\n".
		m_strLogText = log + "\r\n" + m_strLogText;
	}
	public void Awake()
	{
		// Awake runs before OnEnable, so the version and connect lines logged in OnEnable are
		// kept.
		m_strLogText = string.Empty;
	}

	public void Start()
	{
	}

	/// <summary>
	/// Enabling connects and disabling disconnects, so turning the component off and on again
	/// reconnects from scratch.
	/// </summary>
	private void OnEnable()
	{
		addLog("Version:0.1a");

		// PUNのゲーム設定
		PhotonNetwork.autoJoinLobby = false;
		// Networked objects of a player who leaves stay in the room. Updates and serialization
		// both go out 15 times a second, and CRC checking is on.
		PhotonNetwork.autoCleanUpPlayerObjects = false;
		PhotonNetwork.sendRate = 15;
		PhotonNetwork.sendRateOnSerialize = 15;
		PhotonNetwork.BackgroundTimeout = 30;
		PhotonNetwork.networkingPeer.QuickResendAttempts = 3;
		PhotonNetwork.networkingPeer.SentCountAllowance = 7;
		PhotonNetwork.CrcCheckEnabled = true;

		// Photon only matches clients that connect with the same version string, so any change in
		// server version, app version or parameter XML version splits players into separate pools.
		PhotonNetwork.ConnectUsingSettings ("ver:"+SocialSv.MasterData.ServerVersion+"_v"+global::cDefine.AppVersion+SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadParameterData.XmlReader.getVersion().ToString());
		addLog("Connect Server...");
	}
	public void Disconnect()
	{
		// Runs the same disconnect steps as disabling, while the component itself stays enabled.
		OnDisable();
	}
	private void OnDisable()
	{
		PhotonNetwork.Disconnect();
		addLog("Disconnect Server...");
		Debug.Log("Disconnect Server...");
	}

	public override void OnFailedToConnectToPhoton(DisconnectCause cause)
	{
		Debug.Log("OnFailedToConnectToPhoton. StatusCode: " + cause + " ServerAddress: " + PhotonNetwork.networkingPeer.ServerAddress);
		NetworkLogSystem.ConnectFailPhoton((int)cause);
		// The "NULL" code is sent to the server before any error scene is shown; the scene is
		// chosen in setBattleSafeCodeComplete once the call finishes.
		SingletonMonoBehaviour<SocialSv>.Instance.SetBattleSafeCode( SaveDataSystem.getUniqueCode(), "NULL", setBattleSafeCodeComplete);

	}
	void setBattleSafeCodeComplete()
	{
		// The result flag decides the scene: true gives the plain connect error, anything else
		// gives the battle-safe-code error.
		if( SocialSv.setBattleSafeCode == true )
			SingletonMonoBehaviour<SceneSystem>.Instance.errorScene( SceneSystem.ERROR_PHOTON_CONNECT );
		else
			SingletonMonoBehaviour<SceneSystem>.Instance.errorScene( SceneSystem.ERROR_LOBBY_TEST_GAME_SET_BATTLE_SAFE_CODE_GUILTY );
	}
	public override void OnJoinedLobby()
	{
		Debug.Log("JoinLobby");
		addLog("joinedLobby");


	}
	public override void OnConnectedToMaster()
	{
		NetworkLogSystem.ConnectPhoton();
		addLog("ConnectMaster");

		// The lobby is joined by hand because autoJoinLobby is off. It is the same lobby that the
		// rank room helpers use, so their SQL filters see those rooms.
		TypedLobby typeLobby = getTypeLobby();
		PhotonNetwork.JoinLobby(typeLobby);
	}
	private TypedLobby getTypeLobby()
	{
		// Every matchmaking call builds this same name and type; SqlLobby is what lets the "C0"
		// filter in joinRandomMatchRoom work.
		return new TypedLobby("GameLobby", LobbyType.SqlLobby);
	}

	
	public void OnPhotonRandomJoinFailed()
	{
		addLog("RandomJoinFailed");

		// ルームに入れなかった場合

		Debug.Log ("エラー処理追加　マッチングエラー");
		// Used when no room matched: opens a 4-player room at rank max(user class,
		// ComClassBorder); for example class 3 with border 5 gives rank 5.
		createRandomMatchRoom( 4, Mathf.Max(SocialSv.UserData.Class, SocialSv.MasterData.ComClassBorder), true );	// ランク付きのロビーに

	}
	public void createRandomMatchRoom( byte maxPlayer, int nRoomRank, bool open )
	{
		RoomOptions option = new RoomOptions();
		option.IsVisible = open;
		option.IsOpen = open;
		option.MaxPlayers = maxPlayer;
		// "C0" carries the rank and is exposed to the lobby so SQL filters can read it; "Match"
		// starts as false. The null name lets the server pick one.
		option.CustomRoomProperties = new ExitGames.Client.Photon.Hashtable
		{
			{ "C0", nRoomRank },
			{ "Match", false }
		};
		option.CustomRoomPropertiesForLobby = new string[]{ "C0" };
		TypedLobby typeLobby = getTypeLobby();
		PhotonNetwork.CreateRoom(null, option, typeLobby);
	}
	/// <summary>
	/// Needs the current room to hold an int "C0". It lowers the rank by one but never below
	/// ComClassBorder: with border 5, 7 becomes 6 and 5 stays 5.
	/// </summary>
	public int downRoomRank()
	{
		ExitGames.Client.Photon.Hashtable props = PhotonNetwork.room.CustomProperties;
		int rank = (int)props["C0"];
		rank--;
		if( rank < SocialSv.MasterData.ComClassBorder )
			rank = SocialSv.MasterData.ComClassBorder;

		props["C0"] = rank;
		PhotonNetwork.room.SetCustomProperties(props);
		return rank;
	}
	public void setComRoom()
	{
		// One slot, hidden and closed, so no other player can join by random match.
		PhotonNetwork.room.MaxPlayers = 1;
		PhotonNetwork.room.IsVisible = false;
		PhotonNetwork.room.IsOpen = false;
	}
	public int getRoomRank()
	{
		ExitGames.Client.Photon.Hashtable props = PhotonNetwork.room.CustomProperties;
		// The unboxing cast throws if "C0" is missing or is not an int.
		return (int)props["C0"];
	}
	public void joinRandomMatchRoom( int nMinRank, int nMaxRank )
	{
		TypedLobby typeLobby = getTypeLobby();


		// The bounds are inclusive; 3 and 5 give "C0 >= 3 AND C0 <= 5". An expected player count
		// of 0 accepts any room size.
		string mySqlLobbyFilter = "C0 >= "+nMinRank+" AND C0 <= "+nMaxRank;

		PhotonNetwork.JoinRandomRoom( null, 0, MatchmakingMode.RandomMatching, typeLobby, mySqlLobbyFilter );
	}
	/// <summary>
	/// Only when check is true: if the player count has fallen since the last check, the master
	/// client renumbers "PlayerIndex" from 1 in playerList order. For example, 4 players dropping
	/// to 3 get 1, 2 and 3.
	/// </summary>
	public void CheckDisconnectedPlayer(bool check)
	{
		if(check)
		{
			int currentPlayerCount = PhotonNetwork.playerList.Length;
			if (PhotonNetwork.isMasterClient && currentPlayerCount < _roomPlayerCount)
			{
				Debug.Log(" Check Disconnect Player");
				int Index = 0;
				foreach (var player in PhotonNetwork.playerList) 
				{
					Index ++;
					ExitGames.Client.Photon.Hashtable playerProps = player.CustomProperties;
					// Removed first because Hashtable.Add throws on a key that already exists.
					if(playerProps["PlayerIndex"]!=null)
						playerProps.Remove("PlayerIndex");
					playerProps.Add("PlayerIndex",Index);
					player.SetCustomProperties(playerProps);
				}

			}
		
			// Recorded on every client, not only the master, so a client that later becomes master
			// compares against a current count.
			_roomPlayerCount = currentPlayerCount;
		}

	}
	public override void OnPhotonPlayerDisconnected(  PhotonPlayer player  )
	{
	}

	public  override void OnConnectionFail( DisconnectCause cause )
	{
		// Only logs here; the disconnect itself is handled in OnDisconnectedFromPhoton.
		NetworkLogSystem.ConnectionFailPhoton((int)cause);
	}
	public	override void OnDisconnectedFromPhoton()
	{
		if( !_destroy )
		{
			NetworkLogSystem.DisconnectPhoton();
			StopAllCoroutines();
			PhotonNetwork.LeaveRoom(true);

			// The error window's title and message are filled in before the ErrorWindow scene is
			// requested.
			SingletonMonoBehaviour<SystemSetting>.Instance.bYesNoWindow=false;
			SingletonMonoBehaviour<SystemSetting>.Instance.strErrorTitle=SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorConnect);
			SingletonMonoBehaviour<SystemSetting>.Instance.strErrorMessage=SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorConnectMsg);
			SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("ErrorWindow");
		}
	}
	public override void OnPhotonMaxCccuReached()
	{
		// Same route to ErrorWindow as a disconnect, but with the connection-limit message, no
		// _destroy check and no log call.
		StopAllCoroutines();
		PhotonNetwork.LeaveRoom(true);
		
		SingletonMonoBehaviour<SystemSetting>.Instance.bYesNoWindow=false;
		SingletonMonoBehaviour<SystemSetting>.Instance.strErrorTitle=SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorConnect);
		SingletonMonoBehaviour<SystemSetting>.Instance.strErrorMessage=SingletonMonoBehaviour<LocalizeSystem>.Instance.GetMessage(LocalizeSystem.LocalizeKey.ErrorConnectMax);
		SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("ErrorWindow");
	}
	public void createRoom( byte maxPlayer )
	{

		RoomOptions option = new RoomOptions();
		option.isVisible = true;
		option.isOpen = true;
		option.maxPlayers = maxPlayer;
		option.customRoomProperties = new ExitGames.Client.Photon.Hashtable()
		{
			{ "CustomProperties", "カスタムプロパティ" }
		};
		option.customRoomPropertiesForLobby = new string[]{ "CustomProperties" };
		// A null TypedLobby puts the room in the default lobby, so the SQL filter of
		// joinRandomMatchRoom never finds it.
		PhotonNetwork.CreateRoom(null, option, null);

	}
	public void createRoomNotVisible( byte maxPlayer )
	{
		
		RoomOptions option = new RoomOptions();
		// Hidden and closed, so nobody can join by name or at random.
		option.IsVisible = false;
		option.IsOpen = false;
		option.MaxPlayers = maxPlayer;
		option.CustomRoomProperties = new ExitGames.Client.Photon.Hashtable()
		{
			{ "CustomProperties", "カスタムプロパティ" }
		};
		option.CustomRoomPropertiesForLobby = new string[]{ "CustomProperties" };
		PhotonNetwork.CreateRoom(null, option, null);
		
	}

	public bool createFriendRoom( string strRoomName, byte maxPlayer )
	{
		
		RoomOptions option = new RoomOptions();
		// Hidden but open, so it can only be joined by its exact name. The method returns
		// CreateRoom's result.
		option.isVisible = false;
		option.isOpen = true;
		option.maxPlayers = maxPlayer;
		option.customRoomProperties = new ExitGames.Client.Photon.Hashtable()
		{
			{ "CustomProperties", "カスタムプロパティ" }
		};
		option.customRoomPropertiesForLobby = new string[]{ "CustomProperties" };
		return PhotonNetwork.CreateRoom(strRoomName, option, null );
		
	}
	public void createDevelopRoom( string strRoomName, byte maxPlayer )
	{
		
		RoomOptions option = new RoomOptions();
		// A named room that is listed and open in the default lobby.
		option.isVisible = true;
		option.isOpen = true;
		option.maxPlayers = maxPlayer;
		option.customRoomProperties = new ExitGames.Client.Photon.Hashtable()
		{
			{ "CustomProperties", "カスタムプロパティ" }
		};
		option.customRoomPropertiesForLobby = new string[]{ "CustomProperties" };
		PhotonNetwork.CreateRoom(strRoomName, option, null);
		
	}

	public void OnGUI()
	{
		// The log is drawn only when both debug flags are on and the game is not in tutorial mode;
		// the area starts at y = 600.
		if(global::cDefine.Debug)
		{
			if(SystemSetting.eGameMode.kGAME_TUTORIAL!=SingletonMonoBehaviour<SystemSetting>.Instance.GameMode)
			{
				if( global::cDefine.DebugWord )
				{
					GUILayout.BeginArea(new Rect(8, 600, Screen.width-16, Screen.height-16-32));
					GUILayout.Label(m_strLogText);
					GUILayout.EndArea();
				}
			}
		}
	}
}
