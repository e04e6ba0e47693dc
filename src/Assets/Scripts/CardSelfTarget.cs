/*
 * Targets only the card's owner: Update stores the owner's player index, and the target list
 * returns just that index.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

public class CardSelfTarget : CustomCardTarget
{
	private int _playerIndex = -1;
	
	public CardSelfTarget()
		: base()
	{
		
	}
	
	/// セルフターゲットのクローン
	public override CustomCardTarget VirtualClone()
	{
		CardSelfTarget clone = new CardSelfTarget();
		return clone;
	}

	public override void reset()
	{
	}
	
	public override void Update( GirlObject girlObject )
	{
		_playerIndex = girlObject.getPlayerIndex();
	}
	
	// player index のリストを返却します
	public override List<int> getTargetPlayerIndexList()
	{
		List<int> list = new List<int>() {};
		list.Clear();
		// Before any Update this is -1, so the list holds -1; a clone also starts at -1.
		list.Add( _playerIndex );
		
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
