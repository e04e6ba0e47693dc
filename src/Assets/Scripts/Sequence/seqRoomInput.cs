using UnityEngine;

public class seqRoomInput : cSequence {

	public seqRoomInput()
	{
	}

	/*
	// Use this for initialization
	*/
	void Start () {
		m_strSeqName = "RoomInput";

		GameObject lobbyRoom = GameObject.Find("LobbyRoom(Clone)");

		// The lobby is created once; later visits reuse the existing LobbyRoom(Clone).
		if(lobbyRoom == null)
		{
			LobbyRoomGame.Instantiate();
		}

		SingletonMonoBehaviour<SceneSystem>.Instance.requestNextScene("RoomLobby");
	}
	
	/*
	// Update is called once per frame
	*/
	void Update () {
	}
	
	/*
	// シーケンス名を表示するラベル
	*/
	public void OnGUI()
	{
		base.OnGUI();
	} // end of OnGUI
} // end of seqRoomInput
