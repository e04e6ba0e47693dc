/*
 * Fires the card periodically within a limited duration: while time remains, it enables the card
 * for one frame each time the accumulated cycle timer passes Cycle and disables it on other
 * frames. Once time runs out, the card is disabled and marked dead.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml;
using System.Globalization;

public class CardCertainFloatTime : CustomCardTime
{
	private float m_fTime;
	private float m_fCycle;
	/// <summary>
	/// Starts high so that the first frame with time remaining fires at once for any Cycle below
	/// this value.
	/// </summary>
	private float m_fCycleLocal = 999.9f;

	public CardCertainFloatTime()
		: base()
	{
	}
	
	/// クローン
	public override CustomCardTime VirtualClone()
	{
		CardCertainFloatTime clone = new CardCertainFloatTime();
		clone.m_fTime = this.m_fTime;
		clone.m_fCycle = this.m_fCycle;
		clone.m_fCycleLocal = this.m_fCycleLocal;
		return clone;
	}
	
	/// リセット
	public override void reset()
	{
		base.reset();
	}
	
	// 毎フレーム呼び出し
	public override void Update( GirlObject girlObject )
	{
		m_fTime -= Time.deltaTime * GlobalSpace.TimeSpeedRate;
		if ( m_fTime > 0.0f ) {
			m_fCycleLocal += Time.deltaTime * GlobalSpace.TimeSpeedRate;
			if ( m_fCycleLocal > m_fCycle ) {
				setEnable( true );
				// Reset to zero rather than keeping the overshoot, so each gap lasts slightly more
				// than Cycle.
				m_fCycleLocal = 0.0f;
			}
			else {
				setEnable( false );
			}
		}
		else {
			setEnable( false );
			setDead();
		}
	}
	
	public override void load(XmlNodeList node)
	{
		foreach ( XmlNode n in node )
		{
			switch (n.Name)
			{
				case "Time":
					m_fTime = (float)System.Convert.ToDouble( n.InnerText, CultureInfo.InvariantCulture );
					break;
				case "Cycle":
					m_fCycle = (float)System.Convert.ToDouble( n.InnerText, CultureInfo.InvariantCulture );
					break;
			}
		}
	}
}
