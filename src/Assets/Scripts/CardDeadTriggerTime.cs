/*
 * Works like the damage timer but ends through setTrigger: the card is enabled on every Update
 * until the trigger flag is set, then disabled and marked dead on the next Update.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml;

public class CardDeadTriggerTime : CustomCardTime
{
	private bool m_bTrigger;
	
	public CardDeadTriggerTime()
		: base()
	{
	}
	
	/// 瀕死クローン
	public override CustomCardTime VirtualClone()
	{
		CardDeadTriggerTime clone = new CardDeadTriggerTime();
		clone.m_bTrigger = this.m_bTrigger;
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
		if ( m_bTrigger ) {
			setEnable( false );
			setDead();
		}
	}

	/// <summary>
	/// Only sets the flag; the change takes hold on the following Update call.
	/// </summary>
	public override void setTrigger()
	{
		m_bTrigger = true;
	}

	public override void load(XmlNodeList node)
	{
		foreach ( XmlNode n in node )
		{
			switch (n.Name)
			{
				case "Time":
					break;
				case "Cycle":
					break;
			}
		}
	}
}
