using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

public class XmlReader
{
	public XmlReader()
	{
	}

	public List<ResourceParameter> getListCardParam()
	{
		return m_listCardParam;
	}

	public ResourceSystemParameter getSystemParameter()
	{
		return m_SystemParameter;
	}

	public float getVersion()
	{
		return m_nVersion;
	}

	public void Start()
	{
		m_listCardParam = new List<ResourceParameter>();
		m_SystemParameter = new ResourceSystemParameter();
	}

	public void WindowsRead()
	{
		xmlDoc = ReadXML();
		ParseXML(xmlDoc);
	}

	public void DownloadRead(TextAsset text)
	{
		xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(text.text);
		ParseXML(xmlDoc);
	}

	private XmlDocument ReadXML()
	{
		string str = "/";
		string str2;
		if (dirname != string.Empty)
		{
			str2 = str + dirname + str;
		}
		else
		{
			str2 = str;
		}
		var path = ((!Application.isEditor) ? (Application.dataPath + str + ".." + str2 + fname) : (Application.dataPath + str2 + fname));
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.Load(path);
		return xmlDocument;
	}

	private void ParseXML(XmlDocument xmlDoc)
	{
		XmlNode firstChild = xmlDoc.FirstChild;
		ResourceSystemParameter resourceSystemParameter = new ResourceSystemParameter();
		bool flag = false;
		XmlNodeList elementsByTagName = xmlDoc.GetElementsByTagName("System");
		foreach (XmlNode item in elementsByTagName)
		{
			XmlNodeList childNodes = item.ChildNodes;
			foreach (XmlNode item2 in childNodes)
			{
				switch (item2.Name)
				{
				case "AttackRankRate":
					resourceSystemParameter.m_fAttackRankRate = (float)Convert.ToDouble(item2.InnerText, CultureInfo.InvariantCulture);
					break;
				case "SpeedRankRate":
					resourceSystemParameter.m_fSpeedRankRate = (float)Convert.ToDouble(item2.InnerText, CultureInfo.InvariantCulture);
					break;
				case "DefenseRankRate":
					resourceSystemParameter.m_fDefenseRankRate = (float)Convert.ToDouble(item2.InnerText, CultureInfo.InvariantCulture);
					break;
				case "FixValueAttackPlus":
					resourceSystemParameter.m_fFixValueAttackPlus = (float)Convert.ToDouble(item2.InnerText, CultureInfo.InvariantCulture);
					break;
				case "FixValueAttackDivide":
					resourceSystemParameter.m_fFixValueAttackDivide = (float)Convert.ToDouble(item2.InnerText, CultureInfo.InvariantCulture);
					break;
				case "FixValueDefensePlus":
					resourceSystemParameter.m_fFixValueDefensePlus = (float)Convert.ToDouble(item2.InnerText, CultureInfo.InvariantCulture);
					break;
				case "FixValueDefenseDivide":
					resourceSystemParameter.m_fFixValueDefenseDivide = (float)Convert.ToDouble(item2.InnerText, CultureInfo.InvariantCulture);
					break;
				case "AttackBufRate":
					resourceSystemParameter.m_fAttackBufRate = (float)Convert.ToDouble(item2.InnerText, CultureInfo.InvariantCulture);
					break;
				case "DefenseBufRate":
					resourceSystemParameter.m_fDefenseBufRate = (float)Convert.ToDouble(item2.InnerText, CultureInfo.InvariantCulture);
					break;
				case "AlphaCoefficient":
					resourceSystemParameter.m_fAlphaCoefficient = (float)Convert.ToDouble(item2.InnerText, CultureInfo.InvariantCulture);
					break;
				case "TundereThreshold":
					resourceSystemParameter.m_nTundereThreshold = Convert.ToInt32(item2.InnerText);
					break;
				case "MukuThreshold":
					resourceSystemParameter.m_nMukuThreshold = Convert.ToInt32(item2.InnerText);
					break;
				case "OzyousamaThreshold":
					resourceSystemParameter.m_nOzyousamaThreshold = Convert.ToInt32(item2.InnerText);
					break;
				case "YandereThreshold":
					resourceSystemParameter.m_nYandereThreshold = Convert.ToInt32(item2.InnerText);
					break;
				case "DefaultCutin":
					flag = Convert.ToInt32(item2.InnerText) > 0;
					break;
				}
			}
		}
		this.m_SystemParameter = resourceSystemParameter;
		XmlNodeList elementsByTagName2 = xmlDoc.GetElementsByTagName("Card");
		foreach (XmlNode item3 in elementsByTagName2)
		{
			ResourceParameter resourceParameter = new ResourceParameter();
			CustomCardEffect customCardEffect = null;
			CustomCardTrigger customCardTrigger = null;
			CustomCardTime customCardTime = null;
			CustomCardTarget customCardTarget = null;
			XmlNodeList childNodes = item3.ChildNodes;
			foreach (XmlNode item4 in childNodes)
			{
				switch (item4.Name)
				{
				case "Phase":
					resourceParameter.m_nPhase = Convert.ToInt32(item4.InnerText);
					break;
				case "Type":
					if (item4.InnerText == "ACTION")
					{
						resourceParameter.m_eCardType = CardParam.eCardType.kCARD_ACTION;
					}
					if (item4.InnerText == "PASSIV")
					{
						resourceParameter.m_eCardType = CardParam.eCardType.kCARD_PASSIV;
					}
					break;
				case "Category":
					switch (item4.InnerText)
					{
					case "STATUS_UP":
						resourceParameter.m_eCategory = CardParam.eCardCategory.kCATEGORY_STATUS_UP;
						break;
					case "ATTACK_UP":
						resourceParameter.m_eCategory = CardParam.eCardCategory.kCATEGORY_ATTACK_UP;
						break;
					case "DEFENSE_UP":
						resourceParameter.m_eCategory = CardParam.eCardCategory.kCATEGORY_DEFENSE_UP;
						break;
					case "SPEED_UP":
						resourceParameter.m_eCategory = CardParam.eCardCategory.kCATEGORY_SPEED_UP;
						break;
					case "ATTACK_ACTION":
						resourceParameter.m_eCategory = CardParam.eCardCategory.kCATEGORY_ATTACK_ACTION;
						break;
					}
					break;
				case "Image":
					resourceParameter.m_strImage = item4.InnerText;
					break;
				case "Act":
					if (item4.InnerText == "ATTACK")
					{
						resourceParameter.m_eActType = CardParam.eActType.kACT_ATTACK;
					}
					if (item4.InnerText == "ASSIST")
					{
						resourceParameter.m_eActType = CardParam.eActType.kACT_ASSIST;
					}
					if (item4.InnerText == "CANCEL")
					{
						resourceParameter.m_eActType = CardParam.eActType.kACT_CANCEL;
					}
					break;
				case "Name":
					resourceParameter.stringDataJp.nameCard = item4.InnerText;
					break;
				case "NameEn":
					resourceParameter.stringDataEn.nameCard = item4.InnerText;
					break;
				case "NameKo":
					resourceParameter.stringDataKo.nameCard = item4.InnerText;
					break;
				case "NameCh":
					resourceParameter.stringDataCh.nameCard = item4.InnerText;
					break;
				case "Flavor":
					resourceParameter.stringDataJp.txtFlavor = item4.InnerText;
					break;
				case "FlavorEn":
					resourceParameter.stringDataEn.txtFlavor = item4.InnerText;
					break;
				case "FlavorKo":
					resourceParameter.stringDataKo.txtFlavor = item4.InnerText;
					break;
				case "FlavorCh":
					resourceParameter.stringDataCh.txtFlavor = item4.InnerText;
					break;
				case "Detail":
					resourceParameter.stringDataJp.detail = item4.InnerText;
					break;
				case "DetailEn":
					resourceParameter.stringDataEn.detail = item4.InnerText;
					break;
				case "DetailKo":
					resourceParameter.stringDataKo.detail = item4.InnerText;
					break;
				case "DetailCh":
					resourceParameter.stringDataCh.detail = item4.InnerText;
					break;
				case "CostTime":
					resourceParameter.m_fCostTime = (float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture);
					break;
				case "EffectColorR":
					resourceParameter.m_EffectColor.setR((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					break;
				case "EffectColorG":
					resourceParameter.m_EffectColor.setG((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					break;
				case "EffectColorB":
					resourceParameter.m_EffectColor.setB((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					break;
				case "AttackRateR":
					resourceParameter.m_AttackRate.setR((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					break;
				case "AttackRateG":
					resourceParameter.m_AttackRate.setG((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					break;
				case "AttackRateB":
					resourceParameter.m_AttackRate.setB((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					break;
				case "PassivColorR":
					resourceParameter.m_PassivColor.setR((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					resourceParameter.m_DefenseColor.setG((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					break;
				case "PassivColorG":
					resourceParameter.m_PassivColor.setG((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					resourceParameter.m_DefenseColor.setB((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					break;
				case "PassivColorB":
					resourceParameter.m_PassivColor.setB((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					resourceParameter.m_DefenseColor.setR((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					break;
				case "CardCount":
					resourceParameter.m_CardCount = Convert.ToInt32(item4.InnerText);
					break;
				case "LimitColorR":
					resourceParameter.m_LimitColor.setR((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					break;
				case "LimitColorG":
					resourceParameter.m_LimitColor.setG((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					break;
				case "LimitColorB":
					resourceParameter.m_LimitColor.setB((float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture));
					break;
				case "SlipDamage":
					resourceParameter.m_fSlipDamage = (float)Convert.ToDouble(item4.InnerText, CultureInfo.InvariantCulture);
					break;
				case "Tundere":
					resourceParameter.m_nTtunderePoint = Convert.ToInt32(item4.InnerText);
					break;
				case "Ozyousama":
					resourceParameter.m_nOzyousamaPoint = Convert.ToInt32(item4.InnerText);
					break;
				case "Yandere":
					resourceParameter.m_nYanderePoint = Convert.ToInt32(item4.InnerText);
					break;
				case "Muku":
					resourceParameter.m_nMukuPoint = Convert.ToInt32(item4.InnerText);
					break;
				case "LimitTundere":
					resourceParameter.m_nLimitTunderePoint = Convert.ToInt32(item4.InnerText);
					break;
				case "LimitOzyousama":
					resourceParameter.m_nLimitOzyousamaPoint = Convert.ToInt32(item4.InnerText);
					break;
				case "LimitYandere":
					resourceParameter.m_nLimitYanderePoint = Convert.ToInt32(item4.InnerText);
					break;
				case "LimitMuku":
					resourceParameter.m_nLimitMukuPoint = Convert.ToInt32(item4.InnerText);
					break;
				case "CategoryTag":
					resourceParameter.m_strCategoryTag = item4.InnerText;
					break;
				case "Skill":
				{
					XmlNodeList childNodes2 = item4.ChildNodes;
					foreach (XmlNode item5 in childNodes2)
					{
						switch (item5.Name)
						{
						case "Trigger":
						{
							XmlNodeList childNodes3 = item5.ChildNodes;
							foreach (XmlNode item6 in childNodes3)
							{
								switch (item6.Name)
								{
								case "Name":
									switch (item6.InnerText)
									{
									case "HPTrigger":
										customCardTrigger = new CardHPTrigger();
										customCardTrigger.load(childNodes3);
										break;
									case "ChantTrigger":
										customCardTrigger = new CardChantTrigger();
										customCardTrigger.load(childNodes3);
										break;
									case "DamageTrigger":
										customCardTrigger = new CardDamageTrigger();
										customCardTrigger.load(childNodes3);
										break;
									case "ChainDamageTrigger":
										customCardTrigger = new CardChainDamageTrigger();
										customCardTrigger.load(childNodes3);
										break;
									case "ActRateTrigger":
										customCardTrigger = new CardActionRateTrigger();
										customCardTrigger.load(childNodes3);
										break;
									case "NextChantTrigger":
										customCardTrigger = new CardNextChantTrigger();
										customCardTrigger.load(childNodes3);
										break;
									case "NextActionTrigger":
										customCardTrigger = new CardNextActionTrigger();
										customCardTrigger.load(childNodes3);
										break;
									case "InstantTrigger":
										customCardTrigger = new CardInstantTrigger();
										customCardTrigger.load(childNodes3);
										break;
									}
									break;
								}
							}
							break;
						}
						case "Target":
						{
							XmlNodeList childNodes4 = item5.ChildNodes;
							foreach (XmlNode item7 in childNodes4)
							{
								switch (item7.Name)
								{
								case "Name":
									switch (item7.InnerText)
									{
									case "Self":
										customCardTarget = new CardSelfTarget();
										customCardTarget.load(childNodes4);
										break;
									case "OtherAll":
										customCardTarget = new CardOtherAllTarget();
										customCardTarget.load(childNodes4);
										break;
									case "All":
										customCardTarget = new CardAllTarget();
										customCardTarget.load(childNodes4);
										break;
									case "RGB":
										customCardTarget = new CardRGBTarget();
										customCardTarget.load(childNodes4);
										break;
									case "HP":
										customCardTarget = new CardHPTarget();
										customCardTarget.load(childNodes4);
										break;
									case "Chant":
										customCardTarget = new CardChantTarget();
										customCardTarget.load(childNodes4);
										break;
									case "Attack":
										customCardTarget = new CardAttackTarget();
										customCardTarget.load(childNodes4);
										break;
									}
									break;
								}
							}
							break;
						}
						case "Time":
						{
							XmlNodeList childNodes5 = item5.ChildNodes;
							foreach (XmlNode item8 in childNodes5)
							{
								switch (item8.Name)
								{
								case "Name":
									switch (item8.InnerText)
									{
									case "Pers":
										customCardTime = new CardFixTime();
										customCardTime.load(childNodes5);
										break;
									case "Fix":
										customCardTime = new CardCertainFixTime();
										customCardTime.load(childNodes5);
										break;
									case "OneTime":
										customCardTime = new CardOneTime();
										customCardTime.load(childNodes5);
										break;
									case "Multi":
										customCardTime = new CardMultiTime();
										customCardTime.load(childNodes5);
										break;
									case "FixFloat":
										customCardTime = new CardCertainFloatTime();
										customCardTime.load(childNodes5);
										break;
									case "Trigger":
										customCardTime = new CardDeadTriggerTime();
										customCardTime.load(childNodes5);
										break;
									case "Damage":
										customCardTime = new CardDamageTime();
										customCardTime.load(childNodes5);
										break;
									}
									break;
								}
							}
							break;
						}
						case "Effect":
						{
							XmlNodeList childNodes6 = item5.ChildNodes;
							foreach (XmlNode item9 in childNodes6)
							{
								switch (item9.Name)
								{
								case "Name":
									switch (item9.InnerText)
									{
									case "AttackRate":
										customCardEffect = new CardEffectAttackRate();
										customCardEffect.load(childNodes6);
										break;
									case "DefenseRate":
										customCardEffect = new CardEffectDefenseRate();
										customCardEffect.load(childNodes6);
										break;
									case "SpeedRate":
										customCardEffect = new CardEffectChantSpeed();
										customCardEffect.load(childNodes6);
										break;
									case "Attack":
										customCardEffect = new CardEffectAttack();
										customCardEffect.load(childNodes6);
										break;
									case "SwitchAttack":
										customCardEffect = new CardEffectSwitchAttack();
										customCardEffect.load(childNodes6);
										break;
									case "SelfSwitchAttack":
										customCardEffect = new CardEffectSelfSwitchAttack();
										customCardEffect.load(childNodes6);
										break;
									case "AttackFix":
										customCardEffect = new CardEffectAttackFix();
										customCardEffect.load(childNodes6);
										break;
									case "Recover":
										customCardEffect = new CardEffectRecover2();
										customCardEffect.load(childNodes6);
										break;
									case "RecoverFix":
										customCardEffect = new CardEffectRecoverFix();
										customCardEffect.load(childNodes6);
										break;
									case "ChantCancel":
										customCardEffect = new CardEffectChantCancel();
										customCardEffect.load(childNodes6);
										break;
									case "DefenseCutSelf":
										customCardEffect = new CardEffectDefenseSelf();
										customCardEffect.load(childNodes6);
										break;
									case "LookAt":
										customCardEffect = new CardEffectLook();
										customCardEffect.load(childNodes6);
										break;
									case "Strong":
										customCardEffect = new CardEffectStrong();
										customCardEffect.load(childNodes6);
										break;
									}
									break;
								}
							}
							break;
						}
						case "Name":
							switch (item5.InnerText)
							{
							case "Tech":
								customCardEffect = new CardEffectTech();
								break;
							case "Stone":
								customCardEffect = new CardEffectStone();
								break;
							case "Risk":
								customCardEffect = new CardEffectRisk();
								break;
							case "Send":
								customCardEffect = new CardEffectSand();
								break;
							case "Outlook":
								customCardEffect = new CardEffectOutlook();
								break;
							case "Sun":
								customCardEffect = new CardEffectSun();
								break;
							case "ActionRecover":
								customCardEffect = new CardEffectActionRecover();
								break;
							case "Sturdy":
								customCardEffect = new CardEffectSturdy();
								break;
							case "Fur":
								customCardEffect = new CardEffectFur();
								break;
							case "Reload":
								customCardEffect = new CardEffectReload();
								break;
							case "General":
								customCardEffect = new CardEffectGeneral();
								break;
							}
							break;
						case "ProtectRate":
							((CardEffectRegist)customCardEffect).setProtectRate((float)Convert.ToDouble(item5.InnerText, CultureInfo.InvariantCulture));
							break;
						case "RiskRate":
							((CardEffectRisk)customCardEffect).setRiskRate((float)Convert.ToDouble(item5.InnerText, CultureInfo.InvariantCulture));
							break;
						case "DamageRate":
							((CardEffectSand)customCardEffect).setDamageRate((float)Convert.ToDouble(item5.InnerText, CultureInfo.InvariantCulture));
							break;
						case "RecoverRate":
							((CardEffectSand)customCardEffect).setRecoverRate((float)Convert.ToDouble(item5.InnerText, CultureInfo.InvariantCulture));
							break;
						case "SunRate":
							((CardEffectSun)customCardEffect).setSunRate((float)Convert.ToDouble(item5.InnerText, CultureInfo.InvariantCulture));
							break;
						case "SunDamageRate":
							((CardEffectSun)customCardEffect).setSunDamageRate((float)Convert.ToDouble(item5.InnerText, CultureInfo.InvariantCulture));
							break;
						case "RecoverLife":
							((CardEffectActionRecover)customCardEffect).setRecoverLife((float)Convert.ToDouble(item5.InnerText, CultureInfo.InvariantCulture));
							break;
						case "TechRate":
							((CardEffectTech)customCardEffect).setTechRate((float)Convert.ToDouble(item5.InnerText, CultureInfo.InvariantCulture));
							break;
						case "TechThreshold":
							((CardEffectTech)customCardEffect).setThresholdPower((float)Convert.ToDouble(item5.InnerText, CultureInfo.InvariantCulture));
							break;
						case "ExecuteTime":
							customCardEffect.setExecuteTime((float)Convert.ToDouble(item5.InnerText, CultureInfo.InvariantCulture));
							break;
						case "DuringTime":
							customCardEffect.setDuringTime((float)Convert.ToDouble(item5.InnerText, CultureInfo.InvariantCulture));
							break;
						case "ThresholdLife":
							((CardEffectGeneral)customCardEffect).setThresholdLife((float)Convert.ToDouble(item5.InnerText, CultureInfo.InvariantCulture));
							break;
						case "RecoverRecoverRate":
							((CardEffectGeneral)customCardEffect).setRecoverRate((float)Convert.ToDouble(item5.InnerText, CultureInfo.InvariantCulture));
							break;
						case "DamageCount":
							((CardEffectGeneral)customCardEffect).setDamageCount(Convert.ToInt32(item5.InnerText));
							break;
						case "UpRank":
							((CardEffectGeneral)customCardEffect).setUpRank(Convert.ToInt32(item5.InnerText));
							break;
						case "TriggerType":
							switch (item5.InnerText)
							{
							case "Always":
								((CardEffectGeneral)customCardEffect).setTriggerType(CardEffectGeneral.eTriggerType.kTRIGGER_ALWAYS);
								break;
							case "Life":
								((CardEffectGeneral)customCardEffect).setTriggerType(CardEffectGeneral.eTriggerType.kTRIGGER_LIFE);
								break;
							case "LifeUp":
								((CardEffectGeneral)customCardEffect).setTriggerType(CardEffectGeneral.eTriggerType.kTRIGGER_LIFE_UP);
								break;
							case "Long":
								((CardEffectGeneral)customCardEffect).setTriggerType(CardEffectGeneral.eTriggerType.kTRIGGER_LONG);
								break;
							case "NoAction":
								((CardEffectGeneral)customCardEffect).setTriggerType(CardEffectGeneral.eTriggerType.kTRIGGER_NO_ACTION);
								break;
							}
							break;
						case "DeadType":
							switch (item5.InnerText)
							{
							case "One":
								((CardEffectGeneral)customCardEffect).setDeadType(CardEffectGeneral.eDeadType.kDEAD_ONE);
								break;
							case "Time":
								((CardEffectGeneral)customCardEffect).setDeadType(CardEffectGeneral.eDeadType.kDEAD_TIME);
								break;
							case "Damage":
								((CardEffectGeneral)customCardEffect).setDeadType(CardEffectGeneral.eDeadType.kDEAD_DAMAGE);
								break;
							}
							break;
						case "DamageColor":
							switch (item5.InnerText)
							{
							case "Red":
								((CardEffectGeneral)customCardEffect).setDamageColor(CardEffectGeneral.eColorType.kCOLOR_RED);
								break;
							case "Green":
								((CardEffectGeneral)customCardEffect).setDamageColor(CardEffectGeneral.eColorType.kCOLOR_GREEN);
								break;
							case "Blue":
								((CardEffectGeneral)customCardEffect).setDamageColor(CardEffectGeneral.eColorType.kCOLOR_BLUE);
								break;
							case "White":
								((CardEffectGeneral)customCardEffect).setDamageColor(CardEffectGeneral.eColorType.kCOLOR_WHITE);
								break;
							}
							break;
						case "EffectType":
							switch (item5.InnerText)
							{
							case "IncAttack":
								((CardEffectGeneral)customCardEffect).setEffectType(CardEffectGeneral.eEffectType.kEFFECT_INC_ATTACk);
								break;
							case "IncSpeed":
								((CardEffectGeneral)customCardEffect).setEffectType(CardEffectGeneral.eEffectType.kEFFECT_INC_SPEED);
								break;
							case "IncDefense":
								((CardEffectGeneral)customCardEffect).setEffectType(CardEffectGeneral.eEffectType.kEFFECT_INC_DEFENSE);
								break;
							case "Recover":
								((CardEffectGeneral)customCardEffect).setEffectType(CardEffectGeneral.eEffectType.kEFFECT_RECOVER);
								break;
							case "Protect":
								((CardEffectGeneral)customCardEffect).setEffectType(CardEffectGeneral.eEffectType.kEFFECT_PROTECT);
								break;
							}
							break;
						case "EffectColor":
							switch (item5.InnerText)
							{
							case "Red":
								((CardEffectGeneral)customCardEffect).setEffectColorType(CardEffectGeneral.eColorType.kCOLOR_RED);
								break;
							case "Green":
								((CardEffectGeneral)customCardEffect).setEffectColorType(CardEffectGeneral.eColorType.kCOLOR_GREEN);
								break;
							case "Blue":
								((CardEffectGeneral)customCardEffect).setEffectColorType(CardEffectGeneral.eColorType.kCOLOR_BLUE);
								break;
							case "White":
								((CardEffectGeneral)customCardEffect).setEffectColorType(CardEffectGeneral.eColorType.kCOLOR_WHITE);
								break;
							}
							break;
						}
					}
					break;
				}
				}
			}
			if (customCardEffect == null)
			{
				if (customCardTime == null)
				{
					customCardTime = new CardOneTime();
				}
				if (customCardTarget == null)
				{
					customCardTarget = new CardSelfTarget();
				}
				if (customCardTrigger == null)
				{
					customCardTrigger = new CardInstantTrigger();
				}
				CardEffectNull cardEffectNull = new CardEffectNull();
				cardEffectNull.setCutin(flag);
				customCardEffect = cardEffectNull;
			}
			if (customCardEffect != null)
			{
				customCardEffect.setSetting(customCardTrigger, customCardTarget, customCardTime);
			}
			resourceParameter.m_CardEffect = customCardEffect;
			m_listCardParam.Add(resourceParameter);
		}
		XmlNodeList elementsByTagName3 = xmlDoc.GetElementsByTagName("Version");
		foreach (XmlNode item10 in elementsByTagName3)
		{
			XmlNodeList childNodes7 = item10.ChildNodes;
			foreach (XmlNode item11 in childNodes7)
			{
				switch (item11.Name)
				{
				case "No":
					m_nVersion = (float)Convert.ToDouble(item11.InnerText, CultureInfo.InvariantCulture);
					break;
				}
			}
		}
	}

	public bool isFileInput = true;

	public string dirname = "data";

	public string fname = "Parameter.xml";

	private XmlDocument xmlDoc;

	private List<ResourceParameter> m_listCardParam;

	private ResourceSystemParameter m_SystemParameter;

	private float m_nVersion;
}
