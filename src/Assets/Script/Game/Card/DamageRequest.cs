/*
 * Holds a CutinEffectData that initialize fills from a card, its sender, the target list and the
 * CreateCutinAddClass values.
 */
using UnityEngine;
using System.Collections.Generic;

using Param;

public class DamageRequest : Utility.Behaviour
{
	private CutinEffectData m_CutinData;

	public void Awake()
	{
		// The data object is created in Awake, so initialize must not be called before Awake has
		// run.
		m_CutinData = new CutinEffectData ();
	}

	public void initialize( CardParam param, GirlObject player, List<int> listTarget,
	                      CreateCutinAddClass addClass )
	{
		m_CutinData.setSendPlayerIndex (player.getPlayerIndex ());
		// At most four targets fit; more throws, and any unused slots stay 0.
		for (int i = 0; i < listTarget.Count; ++i)
		{
			m_CutinData.setTargetPlayerIndex (i, listTarget [i]);
		}
		m_CutinData.setCardId (param.getId ());
		m_CutinData.setStatusR (player.getMainColor ().getR ());
		m_CutinData.setStatusG (player.getMainColor ().getG ());
		m_CutinData.setStatusB (player.getMainColor ().getB ());
		m_CutinData.setStatusPowerR( player.getRecvSystem().m_NetworkParam.m_AttackRateR );
		m_CutinData.setStatusPowerG( player.getRecvSystem().m_NetworkParam.m_AttackRateR );
		m_CutinData.setStatusPowerB( player.getRecvSystem().m_NetworkParam.m_AttackRateR );
		// The card's attack-rate colors are scaled by the sender's network attack rate, as in
		// CutinRequest.convertObjectData.
		m_CutinData.setPowerR (param.getAtkRateColor ().getR () * player.getRecvSystem().m_NetworkParam.m_AttackRateR);
		m_CutinData.setPowerG (param.getAtkRateColor ().getG () * player.getRecvSystem().m_NetworkParam.m_AttackRateR);
		m_CutinData.setPowerB (param.getAtkRateColor ().getB () * player.getRecvSystem().m_NetworkParam.m_AttackRateR);
		m_CutinData.setFixDamageRate (addClass.m_fFixRate);

		m_CutinData.setRecoverR (addClass.m_fRecoverR);
		m_CutinData.setRecoverG (addClass.m_fRecoverG);
		m_CutinData.setRecoverB (addClass.m_fRecoverB);
		m_CutinData.setRecoverRate (addClass.m_fRecoverRate);

	}

	void Start()
	{
	}

	void Update()
	{
	}

	void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
	{
	}
}
