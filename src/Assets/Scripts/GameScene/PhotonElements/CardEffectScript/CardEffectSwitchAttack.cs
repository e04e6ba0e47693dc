/*
 * Unlike the self-based variant, OnEffect does not pick a colour. It writes both colour sets and
 * the life threshold into the card parameters, so the choice can be made later against a target.
 * GetAttackRate makes that choice for a given target girl. load reads the same XML element names
 * as the self variant, except that there is no LifeDown element. With FirstCutin set, only the
 * first OnEffect requests a cut-in.
 */
using System;
using System.Xml;
using System.Globalization;

public class CardEffectSwitchAttack : CardEffect
{
	public override CustomCardEffect VirtualClone()
	{
		return new CardEffectSwitchAttack
		{
			m_AttackSmallR = this.m_AttackSmallR,
			m_AttackSmallG = this.m_AttackSmallG,
			m_AttackSmallB = this.m_AttackSmallB,
			m_AttackBigR = this.m_AttackBigR,
			m_AttackBigG = this.m_AttackBigG,
			m_AttackBigB = this.m_AttackBigB,
			m_LifeThreshold = this.m_LifeThreshold,
			m_Cutin = this.m_Cutin,
			m_FirstCutin = this.m_FirstCutin,
			m_DamageCutin = this.m_DamageCutin
		};
	}

	public override void OnEffect(GirlObject girlObject)
	{
		global::System.Collections.Generic.List<int> targetPlayerIndexList = base.getTarget().getTargetPlayerIndexList();
		CardParam cardParam = base.getCardParam();
		// Both sets and the threshold are written on every call, overwriting whatever the card
		// parameters held.
		cardParam.getAtkRateColor().setR(this.m_AttackBigR);
		cardParam.getAtkRateColor().setG(this.m_AttackBigG);
		cardParam.getAtkRateColor().setB(this.m_AttackBigB);
		cardParam.getAtkRateSmallColor().setR(this.m_AttackSmallR);
		cardParam.getAtkRateSmallColor().setG(this.m_AttackSmallG);
		cardParam.getAtkRateSmallColor().setB(this.m_AttackSmallB);
		cardParam.setLifeThreshold(this.m_LifeThreshold);
		CreateCutinAddClass addClass = new CreateCutinAddClass();
		SingletonMonoBehaviour<GlobalSpace>.Instance.createCutin(base.getCardParam(), girlObject.getPlayerIndex(), targetPlayerIndexList, CutinRequest.eCutinType.kTYPE_ATTACK, addClass, this.m_Cutin, this.m_DamageCutin);
		// Clearing m_Cutin here makes later calls pass false to createCutin.
		if (this.m_FirstCutin)
		{
			this.m_Cutin = false;
		}
	}

	public global::UnityEngine.Color GetAttackRate(GirlObject target)
	{
		// The default struct is all zeros, so the returned alpha stays 0.
		global::UnityEngine.Color result = new global::UnityEngine.Color();
		result.r = this.m_AttackBigR;
		result.g = this.m_AttackBigG;
		result.b = this.m_AttackBigB;
		// The comparison is strict and uses the target's life. Example with threshold 50: life
		// 49.9 gets the small set, and life 50 or more gets the big set.
		if (target.getLife() < this.m_LifeThreshold)
		{
			result.r = this.m_AttackSmallR;
			result.g = this.m_AttackSmallG;
			result.b = this.m_AttackSmallB;
		}
		return result;
	}

	/// <summary>
	/// A LifeDown element is ignored here. Floats use the invariant culture, and a flag is true
	/// only for an integer above 0.
	/// </summary>
	public override void load(XmlNodeList node)
	{
		foreach (XmlNode xmlNode in node)
		{
			switch (xmlNode.Name)
			{
			case "SmallR":
				this.m_AttackSmallR = (float)global::System.Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);
				continue;
			case "SmallG":
				this.m_AttackSmallG = (float)global::System.Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);
				continue;
			case "SmallB":
				this.m_AttackSmallB = (float)global::System.Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);
				continue;
			case "BigR":
				this.m_AttackBigR = (float)global::System.Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);
				continue;
			case "BigG":
				this.m_AttackBigG = (float)global::System.Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);
				continue;
			case "BigB":
				this.m_AttackBigB = (float)global::System.Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);
				continue;
			case "LifeThreshold":
				this.m_LifeThreshold = (float)global::System.Convert.ToDouble(xmlNode.InnerText, CultureInfo.InvariantCulture);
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

	private float m_AttackSmallR;

	private float m_AttackSmallG;

	private float m_AttackSmallB;

	private float m_AttackBigR;

	private float m_AttackBigG;

	private float m_AttackBigB;

	private float m_LifeThreshold;

	/// <summary>
	/// Damage cut-in stays on unless the XML sets it to 0.
	/// </summary>
	private bool m_DamageCutin = true;

	private bool m_Cutin;

	private bool m_FirstCutin;
}
