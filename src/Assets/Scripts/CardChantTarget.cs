/*
 * Targets girls by chant state: with Chant set it picks every girl currently chanting, otherwise
 * every girl not chanting. It checks the player first and then each enemy, and returns the indices
 * sorted ascending.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

public class CardChantTarget : CustomCardTarget
{
	/// <summary>
	/// Loaded from the XML Chant node; any integer above 0 turns it on.
	/// </summary>
	private bool m_bChant;

	public CardChantTarget()
		: base()
	{
		
	}
	
	/// クローン
	public override CustomCardTarget VirtualClone()
	{
		CardChantTarget clone = new CardChantTarget();
		clone.m_bChant = this.m_bChant;
		return clone;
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
		if ( m_bChant ) 
		{
			// Chant state is read when the list is built, not in Update, so the result reflects
			// the moment of the call.
			if ( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.isChant() ) {
				list.Add( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex() );
			}
			foreach( GirlObject girl in SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl )
			{
				if ( girl.isChant() ) {
					list.Add( girl.getPlayerIndex() );
				}
			}
		}
		else
		{
			if ( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.isChant() == false ) {
				list.Add( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl.getPlayerIndex() );
			}
			foreach( GirlObject girl in SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl )
			{
				if ( girl.isChant() == false ) {
					list.Add( girl.getPlayerIndex() );
				}
			}
		}

		return sortTarget( list );
	}

	public override void load(XmlNodeList node)
	{
		foreach ( XmlNode n in node )
		{
			switch (n.Name)
			{
				case "Chant":
					// Convert.ToInt32 throws on text that is not an integer; e.g. "1" gives true,
					// and "0" or "-1" gives false.
					m_bChant = (System.Convert.ToInt32( n.InnerText ) > 0) ? true : false;
					break;
			}
		}
	}
}
