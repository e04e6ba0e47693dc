/*
 * Pipe request that keeps a list of target player indices and hooks Photon view serialization.
 */
using UnityEngine;
using System.Collections.Generic;
using Effect;

public class CardEffectPipeRequest : CustomPipeRequest {
	private List<int> m_listTargetPlayerIndex;
	
	public CardEffectPipeRequest() {
	}

	void Start () {
	}
	
	void OnPhotonSerializeView( PhotonStream stream, PhotonMessageInfo info ) {
	}
}
