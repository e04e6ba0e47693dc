/*
 * Loads the phase gauge, its circle frame and ten phase-number sprites from Resources, and maps a
 * number onto a tens sprite and a ones sprite taken from that single list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ResourcePhase
{
	// クラス定義
	private Sprite m_PhaseGauge;
	private Sprite m_PhaseGaugeCircle;

	private List<Sprite> m_No;

	public ResourcePhase()
	{
		m_No = new List<Sprite>();
	}

	public void load()
	{
		Sprite sp = null;

		//フェイズゲージ
		m_PhaseGauge = Resources.Load<Sprite>("GameUI/Phase/PhaseGauge");
		//フェイズゲージ枠
		m_PhaseGaugeCircle = Resources.Load<Sprite>("GameUI/Phase/PhaseGaugeCircle");

		for(int i=0;i<10;i++)
		{
			//フェイズ数
			sp = Resources.Load<Sprite>("GameUI/Phase/No/Phase0"+i);
			m_No.Add(sp);
		}
	}
	public struct sSpriteSet
	{
		public Sprite m_1Unit;
		public Sprite m_10Unit;
	};

	public sSpriteSet getNumber2Sprite(int no)
	{
		sSpriteSet sSpriteSet;

		// Both digits index the same ten-sprite list, e.g. 12 gives m_No[1] for tens and m_No[2]
		// for ones; no must be 0 to 99 or an index throws.
		int t = no / 10;
		int f = no - t*10;

		sSpriteSet.m_10Unit = m_No[t];
		sSpriteSet.m_1Unit = m_No[f];

		return sSpriteSet;
	}

	public Sprite PhaseGauge{
		get { return m_PhaseGauge; }
	}

	public Sprite PhaseGaugeCircle{
		get { return m_PhaseGaugeCircle; }
	}
}
