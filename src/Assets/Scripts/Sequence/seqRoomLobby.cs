using UnityEngine;

public class seqRoomLobby : cSequence {

	private LobbyRoomGame m_pLobbyRoomGame;

	public seqRoomLobby()
	{
	}

	/*
	// Use this for initialization
	*/
	void Start () {
		m_strSeqName = "RoomLobby";
		
		// Throws if the LobbyRoom(Clone) from RoomInput is missing.
		m_pLobbyRoomGame = GameObject.Find("LobbyRoom(Clone)").GetComponent<LobbyRoomGame>();
		
		m_pLobbyRoomGame.startLobby();
	}
} // end of seqRoomLobby
