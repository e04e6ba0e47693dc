using UnityEngine;

public class seqPlayerMatchWorld : cSequence {

	public seqPlayerMatchWorld()
	{
	}

	/*
	// Use this for initialization
	*/
	void Start () {
		m_strSeqName = "PlayerMatchWorld";
        LobbyTestGame m_pLobbyTestGame = GameObject.Find("LobbyTestObject").GetComponent<LobbyTestGame>();

        m_pLobbyTestGame.SetupPlayerMatchWorld();

	}
	
} // end of seqPlayerMatchWorld
