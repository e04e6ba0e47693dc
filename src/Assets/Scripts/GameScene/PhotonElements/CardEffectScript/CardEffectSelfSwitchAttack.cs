/*
 * Picks an attack rate colour for a card from two configured RGB sets by comparing the acting
 * girl's own life with a threshold, then requests an attack cut-in. load fills every setting from
 * XML child elements, and VirtualClone copies them into a new instance. OnEffect and GetAttackRate
 * apply the same selection rule. OnEffect writes the chosen colour into the card parameters, while
 * GetAttackRate only returns it. m_LifeDown flips which side of the threshold gets the big set.
 */
using System;
using System.Xml;
using UnityEngine;
using System.Globalization;

public class CardEffectSelfSwitchAttack : CardEffect
{
	public override CustomCardEffect VirtualClone()
	{
		// m_Cutin is copied in its current state, so a clone made after a FirstCutin effect has
		// already fired also starts with cut-in off.
		return new CardEffectSelfSwitchAttack
		{
			m_SmallAttackR = this.m_SmallAttackR,
			m_SmallAttackG = this.m_SmallAttackG,
			m_SmallAttackB = this.m_SmallAttackB,
			m_BigAttackR = this.m_BigAttackR,
			m_BigAttackG = this.m_BigAttackG,
			m_BigAttackB = this.m_BigAttackB,
			m_ThresholdLife = this.m_ThresholdLife,
			m_LifeDown = this.m_LifeDown,
			m_Cutin = this.m_Cutin,
			m_FirstCutin = this.m_FirstCutin,
			m_DamageCutin = this.m_DamageCutin
		};
	}

	public override void OnEffect(GirlObject girlObject)
	{
		global::System.Collections.Generic.List<int> targetPlayerIndexList = base.getTarget().getTargetPlayerIndexList();
		float r = this.m_SmallAttackR;
		float g = this.m_SmallAttackG;
		float b = this.m_SmallAttackB;
		// Both comparisons include the threshold. Example with threshold 30: when m_LifeDown is
		// true, life 30 takes the big set and 31 takes the small set; when it is false, life 30
		// takes the big set and 29 takes the small set.
		if (this.m_LifeDown)
		{
			if (girlObject.getLife() <= this.m_ThresholdLife)
			{
				r = this.m_BigAttackR;
				g = this.m_BigAttackG;
				b = this.m_BigAttackB;
			}
		}
		else if (girlObject.getLife() >= this.m_ThresholdLife)
		{
			r = this.m_BigAttackR;
			g = this.m_BigAttackG;
			b = this.m_BigAttackB;
		}
		CardParam cardParam = base.getCardParam();
		// Only the R, G and B channels are written, one at a time; anything else on the colour
		// object is left as it was.
		cardParam.getAtkRateColor().setR(r);
		cardParam.getAtkRateColor().setG(g);
		cardParam.getAtkRateColor().setB(b);
		CreateCutinAddClass addClass = new CreateCutinAddClass();
		SingletonMonoBehaviour<GlobalSpace>.Instance.createCutin(base.getCardParam(), girlObject.getPlayerIndex(), targetPlayerIndexList, CutinRequest.eCutinType.kTYPE_ATTACK, addClass, this.m_Cutin, this.m_DamageCutin);
		// With FirstCutin set, only the first OnEffect passes a true cut-in flag; later calls pass
		// false.
		if (this.m_FirstCutin)
		{
			this.m_Cutin = false;
		}
	}

	/// <summary>
	/// Gives the same result as OnEffect for the same life but changes no state. The returned Color
	/// starts from the all-zero struct, so its alpha is 0.
	/// </summary>
	public global::UnityEngine.Color GetAttackRate(GirlObject self)
	{
		float r = this.m_SmallAttackR;
		float g = this.m_SmallAttackG;
		float b = this.m_SmallAttackB;
		if (this.m_LifeDown)
		{
			if (self.getLife() <= this.m_ThresholdLife)
			{
				r = this.m_BigAttackR;
				g = this.m_BigAttackG;
				b = this.m_BigAttackB;
			}
		}
		else if (self.getLife() >= this.m_ThresholdLife)
		{
			r = this.m_BigAttackR;
			g = this.m_BigAttackG;
			b = this.m_BigAttackB;
		}
		return new global::UnityEngine.Color
		{
			r = r,
			g = g,
			b = b
		};
	}

	/// <summary>
	/// Elements with unknown names are skipped, and missing ones keep their current values. Numbers
	/// are parsed with the invariant culture, so "0.5" reads the same on any locale. A flag is true
	/// only for an integer above 0. Text that is not a number throws a FormatException.
	/// </summary>
	public override void load(XmlNodeList node)
	{
		foreach (XmlNode xmlNode in node)
		{
			switch (xmlNode.Name)
			{
			case "SmallR":
				this.m_SmallAttackR = (float)global::System.Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);
				continue;
			case "SmallG":
				this.m_SmallAttackG = (float)global::System.Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);
				continue;
			case "SmallB":
				this.m_SmallAttackB = (float)global::System.Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);
				continue;
			case "BigR":
				this.m_BigAttackR = (float)global::System.Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);
				continue;
			case "BigG":
				this.m_BigAttackG = (float)global::System.Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);
				continue;
			case "BigB":
				this.m_BigAttackB = (float)global::System.Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);
				continue;
			case "LifeThreshold":
				this.m_ThresholdLife = (float)global::System.Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);
				continue;
			case "LifeDown":
				this.m_LifeDown = (global::System.Convert.ToInt32(xmlNode.InnerText) > 0);
				continue;
			case "Cutin":
				this.m_Cutin = (global::System.Convert.ToInt32(xmlNode.InnerText) > 0);
				continue;
			case "FirstCutin":
				this.m_FirstCutin = (global::System.Convert.ToInt32(xmlNode.InnerText) > 0);
				continue;
			case "DamageCutin":
				this.m_DamageCutin = (global::System.Convert.ToInt32(xmlNode.InnerText) > 0);
				continue;
			}
		}
	}

	private float m_SmallAttackR;

	private float m_SmallAttackG;

	private float m_SmallAttackB;

	private float m_BigAttackR;

	private float m_BigAttackG;

	private float m_BigAttackB;

	private float m_ThresholdLife;

	/// <summary>
	/// With no LifeDown element, low life selects the big set, and DamageCutin stays on.
	/// </summary>
	private bool m_LifeDown = true;

	private bool m_DamageCutin = true;

	private bool m_Cutin;

	private bool m_FirstCutin;
}
