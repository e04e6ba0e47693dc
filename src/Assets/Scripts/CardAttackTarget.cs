/*
 * Targets the single player who last attacked the card's owner, read from the owner's event data
 * on each Update and returned as a one-element list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

public class CardAttackTarget : CustomCardTarget
{
	/// <summary>
	/// Holds the last positive attacker index; it stays 0 until an attack is seen.
	/// </summary>
	private int m_nAttackPlayerIndex;

	public CardAttackTarget()
		: base()
	{
		m_nAttackPlayerIndex = 0;
	}
	
	/// クローン
	public override CustomCardTarget VirtualClone()
	{
		CardAttackTarget clone = new CardAttackTarget();
		clone.m_nAttackPlayerIndex = this.m_nAttackPlayerIndex;
		return clone;
	}

	public override void Update( GirlObject girlObject )
	{
		// Values of 0 or below are ignored, so the last attacker is kept between attacks.
		if ( girlObject.getEvent().m_nAttackPlayerIndex > 0 ) {
			m_nAttackPlayerIndex = girlObject.getEvent().m_nAttackPlayerIndex;
		}
	}
	
	// player index のリストを返却します
	public override List<int> getTargetPlayerIndexList()
	{
		List<int> list = new List<int>() {};
		list.Clear();
		
		// ターゲットリストの作成
		list.Add( m_nAttackPlayerIndex );
		
		return sortTarget( list );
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
