/*
 * Keeps the card enabled on every Update until setDamage is called, after which the next Update
 * disables it and marks it dead.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml;

public class CardDamageTime : CustomCardTime
{
	private bool m_bDamage;
	
	public CardDamageTime()
		: base()
	{
	}
	
	/// ダメージクローン
	public override CustomCardTime VirtualClone()
	{
		CardDamageTime clone = new CardDamageTime();
		clone.m_bDamage = this.m_bDamage;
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
		setEnable( true );
		if ( m_bDamage ) {
			setEnable( false );
			setDead();
		}
	}

	public override void setDamage()
	{
		m_bDamage = true;
	}
	
	public override void load(XmlNodeList node)
	{
		foreach ( XmlNode n in node )
		{
			switch (n.Name)
			{
				// Time and Cycle nodes are accepted but not read, so no XML value affects this
				// timer.
				case "Time":
					break;
				case "Cycle":
					break;
			}
		}
	}
}
