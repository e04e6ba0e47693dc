/*
 * A timer with no end of its own: every Update enables the card, and nothing in this class marks
 * it dead.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Xml;

public class CardFixTime : CustomCardTime
{
	public CardFixTime()
		: base()
	{
	}

	/// クローン
	public override CustomCardTime VirtualClone()
	{
		CardFixTime clone = new CardFixTime();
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
	}

	public override void load(XmlNodeList node)
	{
		foreach ( XmlNode n in node )
		{
			switch (n.Name)
			{
			}
		}
	}
}
