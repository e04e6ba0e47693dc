/*
 * Starts a networked room battle and returns to the result flow when it ends. Start switches the
 * lobby to game mode, frees the sequence resources, creates the game engine and closes the Photon
 * room. Update waits for the engine to terminate, then tears it down once and loads
 * LoadSequenceData in result state.
 */
using UnityEngine;

public class seqRoomGame : cSequence {

	GameEngine m_pGameEngine;

	private bool _next;

	public seqRoomGame()
	{
	}

	/*
	// Use this for initialization
	*/
	void Start () {
		m_strSeqName = "RoomGame";

		LobbyRoomGame lobbyRoomGame = GameObject.Find("LobbyRoom(Clone)").GetComponent<LobbyRoomGame>();

		lobbyRoomGame.setGameLobby();

		// 戦闘時に利用するリソースを削除
		SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadSequenceData.Unload();

		// 通信ゲーム専用プレハブ
		GameObject gameEnginePrefab = Resources.Load<GameObject>("Prefab/Game/GameEnginePrefab");
		GameObject gameObj = GameObject.Instantiate(gameEnginePrefab) as GameObject;

		m_pGameEngine = gameObj.GetComponent<GameEngine>();
		m_pGameEngine.SetPrefixLog ("r");

		// ルーム締め切り
		Room room = PhotonNetwork.room;

		// Closing and hiding the room keeps other players from finding or joining it while the
		// match runs.
		if(room != null)
		{
			room.IsOpen = false;
			room.IsVisible = false;
		}

        m_pGameEngine.initializeGame(lobbyRoomGame, PhotonNetwork.room.PlayerCount,false);
	}
	
	/*
	// Update is called once per frame
	*/
	void Update () {

		if(m_pGameEngine != null && m_pGameEngine.isTerminate() && _next == false)
		{
			_next = true;
			// 対戦システムの初期化
			SingletonMonoBehaviour<SystemSetting>.Instance.reset();

			// The engine's com-drive flag is read before the engine is destroyed and written back
			// after reset(), so the result screen can read it from SystemSetting.
			bool bComDrive = m_pGameEngine.IsComDrive();

			Destroy(m_pGameEngine);
			m_pGameEngine = null;
			
			LobbyRoomGame lobbyRoomGame = GameObject.Find("LobbyRoom(Clone)").GetComponent<LobbyRoomGame>();
			lobbyRoomGame.resetLobby();

			lobbyRoomGame.setGameLobby();

			SingletonMonoBehaviour<ResourceManager>.Instance.ResourceState = ResourceManager.eResourceState.kSTATE_RESULT;
			SingletonMonoBehaviour<SystemSetting>.Instance.bComDrive = bComDrive;

			// Loaded directly through SceneManager rather than through requestNextScene.
			UnityEngine.SceneManagement.SceneManager.LoadScene("LoadSequenceData");
		}
	}
	
} // end of seqRoomGame
