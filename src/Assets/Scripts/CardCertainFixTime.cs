/*
 * Counts down a duration read from XML and keeps the card enabled while any time remains, then
 * disables it and marks it dead.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml;
using System.Globalization;

public class CardCertainFixTime : CustomCardTime
{
	private float m_fTime;

	public CardCertainFixTime()
		: base()
	{
	}
	
	/// クローン
	public override CustomCardTime VirtualClone()
	{
		CardCertainFixTime clone = new CardCertainFixTime();
		clone.m_fTime = this.m_fTime;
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
		// Scaled by the global speed rate; e.g. Time 3.0 at rate 1 stays enabled about three
		// seconds, and the first frame where the remainder reaches 0 or less ends it.
		m_fTime -= Time.deltaTime * GlobalSpace.TimeSpeedRate;
		if ( m_fTime > 0.0f ) {
			setEnable( true );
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
			}
		}
	}
}
