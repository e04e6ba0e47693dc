/*
 * Targets every girl on the field: the list holds each enemy's player index followed by the
 * player's own, and the base class then sorts it ascending. It keeps no state, so cloning builds a
 * fresh instance, and Update and reset do nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

public class CardAllTarget : CustomCardTarget
{
	public CardAllTarget()
		: base()
	{
		
	}
	
	/// クローン
	public override CustomCardTarget VirtualClone()
	{
		CardAllTarget clone = new CardAllTarget();
		return clone;
	}

	public override void reset()
	{
	}
	
	public override void Update( GirlObject girlObject )
	{
	}
	
	// player index のリストを返却します
	public override List<int> getTargetPlayerIndexList()
	{
		List<int> list = new List<int>() {};
		list.Clear();
		
		// ターゲットリストの作成
		foreach( GirlObject girl in SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl )
		{
			list.Add( girl.getPlayerIndex() );
		}
		list.Add( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex() );
		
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
