/*
 * Finds the scene object named LobbyTestObject and, once at start, hands control to its
 * LobbyTestGame by calling SetupPlayerMatchWorld.
 */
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
        LobbyTestGame lobbyTestGame = GameObject.Find("LobbyTestObject").GetComponent<LobbyTestGame>();

        lobbyTestGame.SetupPlayerMatchWorld();

	}
	
} // end of seqPlayerMatchWorld
