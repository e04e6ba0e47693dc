/*
 * Picks up to TargetNum girls, other than the card's owner, by comparing main color with
 * per-channel thresholds. isTarget requires all three channels to be equal to, at least, or at
 * most their thresholds. getFirstGirl sorts the candidates by the sum of R, G and B, removes the
 * front one, and reports -1 if that girl is the owner. getTargetPlayerIndexList repeats this until
 * enough targets are found or the candidates run out, then sorts the indices ascending.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System;
using System.Globalization;

public class CardRGBTarget : CustomCardTarget
{
	public enum eUpperDown
	{
		kEQAUL = 0,
		kUP,
		kDOWN,
	};

	private float m_fThresholdR;
	private float m_fThresholdG;
	private float m_fThresholdB;
	private int m_nTargetNum;
	private eUpperDown m_eUpperDown;
	
	/// <summary>
	/// The owner index saved by Update. It is -1 before the first Update and is not copied by
	/// VirtualClone, so a clone waits for its own Update.
	/// </summary>
	private int _playerIndex = -1;
	
	public CardRGBTarget()
		: base()
	{
		
	}
	
	/// クローン
	public override CustomCardTarget VirtualClone()
	{
		CardRGBTarget clone = new CardRGBTarget();
		clone.m_fThresholdR = this.m_fThresholdR;
		clone.m_fThresholdG = this.m_fThresholdG;
		clone.m_fThresholdB = this.m_fThresholdB;
		clone.m_nTargetNum = this.m_nTargetNum;
		clone.m_eUpperDown = this.m_eUpperDown;
		return clone;
	}
	
	public override void reset()
	{
	}
	
	public override void Update( GirlObject girlObject )
	{
		_playerIndex = girlObject.getPlayerIndex();
	}
	
	public bool isTarget( GirlObject girl )
	{
		bool isTarget = false;
		switch ( m_eUpperDown )
		{
			case eUpperDown.kEQAUL:
				// All three channels must pass, so one failing channel rejects the girl; e.g. Up
				// with thresholds of 0.5 each rejects R 0.9, G 0.9, B 0.4.
				isTarget = ( girl.getMainColor().getR() == m_fThresholdR &&
						    girl.getMainColor().getG() == m_fThresholdG &&
						    girl.getMainColor().getB() == m_fThresholdB ) ? true : false;
				break;
			
			case eUpperDown.kUP:
				isTarget = ( girl.getMainColor().getR() >= m_fThresholdR &&
						    girl.getMainColor().getG() >= m_fThresholdG &&
						    girl.getMainColor().getB() >= m_fThresholdB ) ? true : false;
				break;
			
			case eUpperDown.kDOWN:
				isTarget = ( girl.getMainColor().getR() <= m_fThresholdR &&
						    girl.getMainColor().getG() <= m_fThresholdG &&
						    girl.getMainColor().getB() <= m_fThresholdB ) ? true : false;
				break;
		}
	
		return isTarget;
	}
	
	/// <summary>
	/// Ranks girls by the plain sum of the channels, so R 1, G 0, B 0 and R 0.5, G 0.5, B 0 tie at
	/// 1.
	/// </summary>
	public float getMainColor( GirlObject girl )
	{
		return girl.getMainColor().getR() + girl.getMainColor().getG() + girl.getMainColor().getB();
	}
	
	public int getFirstGirl( List<GirlObject> list )
	{
		switch ( m_eUpperDown )
		{
			case eUpperDown.kUP:
				list.Sort((GirlObject a, GirlObject b) => getMainColor(b).CompareTo(getMainColor(a)));
				break;
			
			case eUpperDown.kDOWN:
				list.Sort((GirlObject a, GirlObject b) => getMainColor(a).CompareTo(getMainColor(b)));
				break;
		}
		
		int nIndex = list[0].getPlayerIndex();
		list.RemoveAt( 0 );
		
		// The owner has already been removed from the list, so the caller can skip it and continue
		// without meeting it again.
		if ( nIndex == _playerIndex ) {
			nIndex = -1;
		}
		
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
		// Each getFirstGirl call removes one candidate, so the loop ends within the number of
		// matches. Skipping a -1 result lets the next candidate fill the slot; e.g. TargetNum 1
		// with the owner ranked first returns the second-ranked girl.
		while ( targetlist.Count < m_nTargetNum && list.Count > 0 ) {
			int nPlayer = getFirstGirl (list);
			if (nPlayer >= 0) {
				targetlist.Add (nPlayer);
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
				case "ThresholdR":
					m_fThresholdR = (float)System.Convert.ToDouble( n.InnerText, CultureInfo.InvariantCulture );
					break;
				case "ThresholdG":
					m_fThresholdG = (float)System.Convert.ToDouble( n.InnerText, CultureInfo.InvariantCulture );
					break;
				case "ThresholdB":
					m_fThresholdB = (float)System.Convert.ToDouble( n.InnerText, CultureInfo.InvariantCulture );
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
