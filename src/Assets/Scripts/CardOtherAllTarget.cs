/*
 * Targets every girl except the card's owner: Update stores the owner's player index, and the
 * target list gathers the player and all enemies, drops that index and sorts the rest.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

public class CardOtherAllTarget : CustomCardTarget
{
	/// <summary>
	/// Starts at -1, so before the first Update every girl is returned unless one reports that
	/// index.
	/// </summary>
	private int _playerIndex = -1;
	
	public CardOtherAllTarget()
		: base()
	{
		
	}
	
	/// クローン
	public override CustomCardTarget VirtualClone()
	{
		CardOtherAllTarget clone = new CardOtherAllTarget();
		// The clone gets a fresh -1 owner index and picks up its owner again on its own Update.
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
		
		// ターゲットリストの作成
		list.Add( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex() );
		foreach( GirlObject girl in SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl )
		{
			list.Add( girl.getPlayerIndex() );
		}
		
		List<int> targetlist = new List<int>() {};
		targetlist.Clear();
		
		// 自分以外をリストに保存する
		foreach( int targetplayer in list ) 
		{
			if ( targetplayer != _playerIndex ) {
				targetlist.Add( targetplayer );
			}
		}
		
		return sortTarget( targetlist );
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
