/*
 * Keeps the card enabled on every Update and counts executions through Effect, marking it dead
 * once the count drops below zero.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml;

public class CardMultiTime : CustomCardTime
{
	private int m_nExecCount;
	
	public CardMultiTime()
		: base()
	{
	}
	
	/// 多数回実行クローン
	public override CustomCardTime VirtualClone()
	{
		CardMultiTime clone = new CardMultiTime();
		clone.m_nExecCount = this.m_nExecCount;
		return clone;
	}
	
	/// リセット
	public override void reset()
	{
		base.reset();
	}

	public override void Effect( GirlObject girlObject )
	{
		// With ExecCount 2, the third Effect call brings the count to -1 and sets the dead flag;
		// the enabled flag is left as it was.
		m_nExecCount--;
		if ( m_nExecCount < 0 ) {
			setDead();
		}
	}

	// 毎フレーム呼び出し
	public override void Update( GirlObject girlObject )
	{
		setEnable( true );
	}
	
	public override void load(XmlNodeList node)
	{
		foreach ( XmlNode n in node )
		{
			switch (n.Name)
			{
				case "ExecCount":
					m_nExecCount = System.Convert.ToInt32( n.InnerText );
					break;
			}
		}
	}
}
