/*
 * Picks up to TargetNum girls by comparing their life with a threshold. isTarget filters the
 * player and the enemies by equal, at-least or at-most. getFirstGirl then repeatedly sorts the
 * candidates and removes the front one, taking highest life first for Up and lowest life first for
 * Down. The chosen indices are finally sorted ascending, so the returned order follows player
 * index, not life.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System;
using System.Globalization;

public class CardHPTarget : CustomCardTarget
{
	public enum eUpperDown
	{
		kEQAUL = 0,
		kUP,
		kDOWN,
	};

	private float m_fThreshold;
	private int m_nTargetNum;
	/// <summary>
	/// Defaults to kEQAUL, the zero value, when the XML gives no UpperDown or an unknown word.
	/// </summary>
	private eUpperDown m_eUpperDown;

	public CardHPTarget()
		: base()
	{
		
	}
	
	/// クローン
	public override CustomCardTarget VirtualClone()
	{
		CardHPTarget clone = new CardHPTarget();
		clone.m_fThreshold = this.m_fThreshold;
		clone.m_nTargetNum = this.m_nTargetNum;
		clone.m_eUpperDown = this.m_eUpperDown;
		return clone;
	}

	public bool isTarget( GirlObject girl )
	{
		bool isTarget = false;
		switch ( m_eUpperDown )
		{
			case eUpperDown.kEQAUL:
				// Uses exact float equality, so the life must match the threshold exactly.
				isTarget = ( girl.getLife() == m_fThreshold ) ? true : false;
				break;
			
			case eUpperDown.kUP:
				isTarget = ( girl.getLife() >= m_fThreshold ) ? true : false;
				break;
			
			case eUpperDown.kDOWN:
				isTarget = ( girl.getLife() <= m_fThreshold ) ? true : false;
				break;
		}
	
		return isTarget;
	}
	
	public int getFirstGirl( List<GirlObject> list )
	{
		// kEQAUL has no case here, which leaves the list in fill order: player first, then
		// enemies.
		switch ( m_eUpperDown )
		{
			case eUpperDown.kUP:
				list.Sort((GirlObject a, GirlObject b) => (int)(b.getLife() - a.getLife()));
				break;
			
			case eUpperDown.kDOWN:
				list.Sort((GirlObject a, GirlObject b) => (int)(a.getLife() - b.getLife()));
				break;
		}
		
		// The list must not be empty; getTargetPlayerIndexList checks Count before each call.
		int nIndex = list[0].getPlayerIndex();
		list.RemoveAt( 0 );
		return nIndex;
	}
	
	// player index のリストを返却します
	public override List<int> getTargetPlayerIndexList()
	{
		List<GirlObject> list = new List<GirlObject>() {};
		list.Clear();

		// ターゲットリストの作成
		if ( isTarget( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl ) ) {
			list.Add( SingletonMonoBehaviour<GlobalSpace>.Instance.m_PlayerGirl );
		}
		foreach( GirlObject girl in SingletonMonoBehaviour<GlobalSpace>.Instance.m_listEnemyGirl )
		{
			if ( isTarget( girl ) ) {
				list.Add( girl );
			}
		}

		List<int> targetlist = new List<int>() {};
		targetlist.Clear();
		// Runs TargetNum times but stops adding once candidates run out; e.g. TargetNum 3 with two
		// matches yields two indices, and TargetNum 0 or below gives an empty list.
		for ( int i = 0; i < m_nTargetNum; i++ ) {
			if (list.Count > 0) {
				targetlist.Add (getFirstGirl (list));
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
				case "Threshold":
					m_fThreshold = (float)System.Convert.ToDouble( n.InnerText, CultureInfo.InvariantCulture );
					break;
				case "TargetNum":
					m_nTargetNum = System.Convert.ToInt32( n.InnerText );
					break;
				case "UpperDown":
					switch (n.InnerText)
					{
						case "Up":
							m_eUpperDown = eUpperDown.kUP;
							break;
						
						case "Down":
							m_eUpperDown = eUpperDown.kDOWN;
							break;

						case "Eqaul":
							m_eUpperDown = eUpperDown.kEQAUL;
							break;
					}
					break;
			}
		}
	}
}
