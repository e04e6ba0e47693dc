/*
 * Holds one girl's battle modifiers: they are reset, merged with other parameters through mul,
 * clamped, and synced over a Photon stream by send and recv in a fixed field order.
 */
using UnityEngine;
public struct GirlNetworkParam
{
	public float m_AttackRateR;		//攻撃力基準値を変更する割合
	public float m_DefenseRateR;	//守備力基準値を変更する割合
	public float m_AddTime;			//攻撃受けた合計値、敵に加わる追加時間
	public float m_RateTime;		//時間割合

	public bool m_Strong;			//周クラ無効とかなんかそういうフラグとー

	public int m_nCardId;			//カードのＩＤ値

	private static GirlNetworkParam m_Multi;

	//リセット
	public void reset(bool bMaster = false)
	{

		m_AttackRateR = 0;
		m_DefenseRateR = 0;
	
		// The master starts its rates at 1, so contributions added by mul move them from that
		// base.
		if( bMaster )
		{
			m_AttackRateR = 1.0f;
			m_DefenseRateR = 1.0f;
		}

		m_AddTime = 0;
		m_RateTime = 1.0f;

		m_Strong = false;

		m_nCardId = 0;
	}

	//割合のクランプ
	public void clampRate()
	{
		float fMin = 0.25f;
		float fMax = 1.5f;

		// Attack and defense rates only have a floor, while the time rate is also capped: 2.0
		// becomes 1.5.
		if( m_AttackRateR <= fMin ){ m_AttackRateR = fMin; }
		if( m_DefenseRateR <= fMin ){ m_DefenseRateR = fMin; }

		if( m_RateTime <= fMin ){ m_RateTime = fMin; }
		if( m_RateTime >= fMax ){ m_RateTime = fMax; }

	}



	//他のパラメータと合成する
	public GirlNetworkParam mul( GirlNetworkParam param )
	{
		m_Multi.m_AttackRateR = m_AttackRateR + param.m_AttackRateR;
		m_Multi.m_DefenseRateR = m_DefenseRateR + param.m_DefenseRateR;

		m_Multi.m_AddTime = m_AddTime + param.m_AddTime;
		// Rates and added time sum, but time rates multiply: 1.2 times 0.5 gives 0.6.
		m_Multi.m_RateTime = m_RateTime * param.m_RateTime;

		m_Multi.m_Strong = m_Strong || param.m_Strong;

		if( m_nCardId > param.m_nCardId )
		{
			m_Multi.m_nCardId = m_nCardId;	
		}
		else
		{
			m_Multi.m_nCardId = param.m_nCardId;	
		}

		return m_Multi;
	}


	public void send(PhotonStream stream, PhotonMessageInfo info)
	{
		stream.SendNext(m_AttackRateR);
		stream.SendNext(m_DefenseRateR);
		stream.SendNext(m_AddTime);
		stream.SendNext(m_RateTime);

		stream.SendNext(m_Strong);

		stream.SendNext(m_nCardId);
	}

	public void recv(PhotonStream stream, PhotonMessageInfo info)
	{
		// Reads must match the send order and types exactly, or the casts throw.
		m_AttackRateR = (float)stream.ReceiveNext();
		m_DefenseRateR = (float)stream.ReceiveNext();
		m_AddTime = (float)stream.ReceiveNext();
		m_RateTime = (float)stream.ReceiveNext();

		m_Strong = (bool)stream.ReceiveNext();

		m_nCardId = (int)stream.ReceiveNext();
	}


}
