/*
 * Loads the card-game parameter XML, either from a file near the game data or from a TextAsset,
 * and turns it into one system-parameter object, a list of card parameters and a version number.
 * Both entry points end in ParseXML, which walks the System, Card and Version elements in that
 * order and stores the results in the fields the three getters return. Start must run first,
 * because it creates the list that ParseXML appends to. The class is not a MonoBehaviour, so Unity
 * does not call Start on its own. Each card's Skill block becomes an effect object wired to a
 * trigger, a target and a time object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

public class XmlReader
{
	/// <summary>
	/// Creates nothing: the card list and the system parameter stay null until Start is called.
	/// </summary>
	public XmlReader()
	{
	}

	/// <summary>
	/// Returns the list object itself, not a copy, so cards appended by a later read also appear in
	/// a list already handed out. It is null before Start.
	/// </summary>
	public List<ResourceParameter> getListCardParam()
	{
		return m_listCardParam;
	}

	/// <summary>
	/// Each parse replaces this object as a whole, so a reference taken earlier keeps the older
	/// values.
	/// </summary>
	public ResourceSystemParameter getSystemParameter()
	{
		return m_SystemParameter;
	}

	/// <summary>
	/// Holds the last Version/No value parsed, or 0 if no read has found one.
	/// </summary>
	public float getVersion()
	{
		return m_fVersion;
	}

	/// <summary>
	/// Resets both results. ParseXML only appends cards, so calling this again between reads is
	/// what keeps the list from growing across reads.
	/// </summary>
	public void Start()
	{
		m_listCardParam = new List<ResourceParameter>();
		m_SystemParameter = new ResourceSystemParameter();
	}

	/// <summary>
	/// Loads from disk using dirname and fname, then parses. Load throws if the file is missing or
	/// is not well-formed XML, and in that case no field changes.
	/// </summary>
	public void WindowsRead()
	{
		xmlDoc = ReadXML();
		ParseXML(xmlDoc);
	}

	/// <summary>
	/// Parses the text of a TextAsset instead of a file. The results land in the same fields that
	/// WindowsRead fills.
	/// </summary>
	public void DownloadRead(TextAsset text)
	{
		xmlDoc = new XmlDocument();
		// With no resolver, external DTDs and entities named by the document are not fetched while
		// loading.
		xmlDoc.XmlResolver = null;
		// LoadXml throws XmlException on malformed text before ParseXML runs, so earlier results
		// are left as they were.
		xmlDoc.LoadXml(text.text);
		ParseXML(xmlDoc);
	}

	/// <summary>
	/// Builds the path from Application.dataPath, dirname and fname. In the editor the file sits
	/// inside the data path; in a build it sits one level up, beside the data folder.
	/// </summary>
	private XmlDocument ReadXML()
	{
		string slash = "/";
		string dirPart;
		// Example: dirname "data" gives dirPart "/data/", so the editor path is dataPath +
		// "/data/Parameter.xml". An empty dirname gives just "/", which puts the file directly
		// under the base folder.
		if (dirname != string.Empty)
		{
			dirPart = slash + dirname + slash;
		}
		else
		{
			dirPart = slash;
		}
		// In a build, ".." steps out of the data folder, so with the default values the path is
		// dataPath + "/../data/Parameter.xml".
		var path = ((!Application.isEditor) ? (Application.dataPath + slash + ".." + dirPart + fname) : (Application.dataPath + dirPart + fname));
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.XmlResolver = null;
		xmlDocument.Load(path);
		return xmlDocument;
	}

	/// <summary>
	/// Fills a fresh system parameter first, so DefaultCutin is known before any card is built. It
	/// then appends one ResourceParameter per Card element and finally reads the version.
	/// GetElementsByTagName matches at any depth and in document order. Element names that no case
	/// lists are skipped without error.
	/// </summary>
	private void ParseXML(XmlDocument xmlDoc)
	{
		// Fields with no matching element keep whatever a new ResourceSystemParameter starts with.
		ResourceSystemParameter resourceSystemParameter = new ResourceSystemParameter();
		// This local flag is used only for cards that end up with no effect. If several
		// DefaultCutin elements appear, the last one wins.
		bool bDefaultCutin = false;
		XmlNodeList systemList = xmlDoc.GetElementsByTagName("System");
		// If there is more than one System element, later values overwrite earlier ones field by
		// field.
		foreach (XmlNode systemNode in systemList)
		{
			XmlNodeList childNodes = systemNode.ChildNodes;
			foreach (XmlNode paramNode in childNodes)
			{
				switch (paramNode.Name)
				{
				case "AttackRankRate":
					// Decimal values are parsed with the invariant culture, so "1.5" reads the
					// same on any device locale. Text that is not a number throws FormatException
					// and stops the whole parse.
					resourceSystemParameter.m_fAttackRankRate = (float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture);
					break;
				case "SpeedRankRate":
					resourceSystemParameter.m_fSpeedRankRate = (float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture);
					break;
				case "DefenseRankRate":
					resourceSystemParameter.m_fDefenseRankRate = (float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture);
					break;
				case "FixValueAttackPlus":
					resourceSystemParameter.m_fFixValueAttackPlus = (float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture);
					break;
				case "FixValueAttackDivide":
					resourceSystemParameter.m_fFixValueAttackDivide = (float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture);
					break;
				case "FixValueDefensePlus":
					resourceSystemParameter.m_fFixValueDefensePlus = (float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture);
					break;
				case "FixValueDefenseDivide":
					resourceSystemParameter.m_fFixValueDefenseDivide = (float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture);
					break;
				case "AttackBufRate":
					resourceSystemParameter.m_fAttackBufRate = (float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture);
					break;
				case "DefenseBufRate":
					resourceSystemParameter.m_fDefenseBufRate = (float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture);
					break;
				case "AlphaCoefficient":
					resourceSystemParameter.m_fAlphaCoefficient = (float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture);
					break;
				case "TundereThreshold":
					// Integer fields use Convert.ToInt32 with no culture argument and must hold
					// whole numbers; for example, "2.0" throws.
					resourceSystemParameter.m_nTundereThreshold = Convert.ToInt32(paramNode.InnerText);
					break;
				case "MukuThreshold":
					resourceSystemParameter.m_nMukuThreshold = Convert.ToInt32(paramNode.InnerText);
					break;
				case "OzyousamaThreshold":
					resourceSystemParameter.m_nOzyousamaThreshold = Convert.ToInt32(paramNode.InnerText);
					break;
				case "YandereThreshold":
					resourceSystemParameter.m_nYandereThreshold = Convert.ToInt32(paramNode.InnerText);
					break;
				case "DefaultCutin":
					// Any positive number turns the flag on: "1" gives true, while "0" or "-1"
					// gives false.
					bDefaultCutin = Convert.ToInt32(paramNode.InnerText) > 0;
					break;
				}
			}
		}
		// Stored before the cards are read, so if the card section fails, the new system values
		// are still in place.
		this.m_SystemParameter = resourceSystemParameter;
		XmlNodeList cardList = xmlDoc.GetElementsByTagName("Card");
		foreach (XmlNode cardNode in cardList)
		{
			// Each card starts with empty slots for effect, trigger, time and target. The Skill
			// block fills them, and the defaults after the child loop cover a card that has no
			// effect.
			ResourceParameter resourceParameter = new ResourceParameter();
			CustomCardEffect customCardEffect = null;
			CustomCardTrigger customCardTrigger = null;
			CustomCardTime customCardTime = null;
			CustomCardTarget customCardTarget = null;
			XmlNodeList childNodes = cardNode.ChildNodes;
			foreach (XmlNode paramNode in childNodes)
			{
				switch (paramNode.Name)
				{
				case "Phase":
					resourceParameter.m_nPhase = Convert.ToInt32(paramNode.InnerText);
					break;
				case "Type":
					// Text other than ACTION or PASSIV leaves the card type at the
					// ResourceParameter default.
					if (paramNode.InnerText == "ACTION")
					{
						resourceParameter.m_eCardType = CardParam.eCardType.kCARD_ACTION;
					}
					if (paramNode.InnerText == "PASSIV")
					{
						resourceParameter.m_eCardType = CardParam.eCardType.kCARD_PASSIV;
					}
					break;
				case "Category":
					// A category string not listed here leaves m_eCategory unchanged.
					switch (paramNode.InnerText)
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
					resourceParameter.m_strImage = paramNode.InnerText;
					break;
				case "Act":
					// Text other than ATTACK, ASSIST or CANCEL leaves the act type unchanged.
					if (paramNode.InnerText == "ATTACK")
					{
						resourceParameter.m_eActType = CardParam.eActType.kACT_ATTACK;
					}
					if (paramNode.InnerText == "ASSIST")
					{
						resourceParameter.m_eActType = CardParam.eActType.kACT_ASSIST;
					}
					if (paramNode.InnerText == "CANCEL")
					{
						resourceParameter.m_eActType = CardParam.eActType.kACT_CANCEL;
					}
					break;
				case "Name":
					// Name, Flavor and Detail with no suffix go to stringDataJp. The En, Ko and Ch
					// suffixes go to the string set for that language.
					resourceParameter.stringDataJp.nameCard = paramNode.InnerText;
					break;
				case "NameEn":
					resourceParameter.stringDataEn.nameCard = paramNode.InnerText;
					break;
				case "NameKo":
					resourceParameter.stringDataKo.nameCard = paramNode.InnerText;
					break;
				case "NameCh":
					resourceParameter.stringDataCh.nameCard = paramNode.InnerText;
					break;
				case "Flavor":
					resourceParameter.stringDataJp.txtFlavor = paramNode.InnerText;
					break;
				case "FlavorEn":
					resourceParameter.stringDataEn.txtFlavor = paramNode.InnerText;
					break;
				case "FlavorKo":
					resourceParameter.stringDataKo.txtFlavor = paramNode.InnerText;
					break;
				case "FlavorCh":
					resourceParameter.stringDataCh.txtFlavor = paramNode.InnerText;
					break;
				case "Detail":
					resourceParameter.stringDataJp.detail = paramNode.InnerText;
					break;
				case "DetailEn":
					resourceParameter.stringDataEn.detail = paramNode.InnerText;
					break;
				case "DetailKo":
					resourceParameter.stringDataKo.detail = paramNode.InnerText;
					break;
				case "DetailCh":
					resourceParameter.stringDataCh.detail = paramNode.InnerText;
					break;
				case "CostTime":
					resourceParameter.m_fCostTime = (float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture);
					break;
				case "EffectColorR":
					// Color channels are set one at a time, so a channel whose element is absent
					// keeps its prior value.
					resourceParameter.m_EffectColor.setR((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					break;
				case "EffectColorG":
					resourceParameter.m_EffectColor.setG((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					break;
				case "EffectColorB":
					resourceParameter.m_EffectColor.setB((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					break;
				case "AttackRateR":
					resourceParameter.m_AttackRate.setR((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					break;
				case "AttackRateG":
					resourceParameter.m_AttackRate.setG((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					break;
				case "AttackRateB":
					resourceParameter.m_AttackRate.setB((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					break;
				case "PassivColorR":
					// Each PassivColor channel also feeds a DefenseColor channel shifted by one
					// place: R goes to DefenseColor G, G goes to B, and B goes to R.
					resourceParameter.m_PassivColor.setR((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					resourceParameter.m_DefenseColor.setG((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					break;
				case "PassivColorG":
					resourceParameter.m_PassivColor.setG((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					resourceParameter.m_DefenseColor.setB((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					break;
				case "PassivColorB":
					resourceParameter.m_PassivColor.setB((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					resourceParameter.m_DefenseColor.setR((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					break;
				case "CardCount":
					// Read as a whole number, like the point fields below.
					resourceParameter.m_CardCount = Convert.ToInt32(paramNode.InnerText);
					break;
				case "LimitColorR":
					resourceParameter.m_LimitColor.setR((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					break;
				case "LimitColorG":
					resourceParameter.m_LimitColor.setG((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					break;
				case "LimitColorB":
					resourceParameter.m_LimitColor.setB((float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture));
					break;
				case "SlipDamage":
					resourceParameter.m_fSlipDamage = (float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture);
					break;
				case "Tundere":
					resourceParameter.m_nTtunderePoint = Convert.ToInt32(paramNode.InnerText);
					break;
				case "Ozyousama":
					resourceParameter.m_nOzyousamaPoint = Convert.ToInt32(paramNode.InnerText);
					break;
				case "Yandere":
					resourceParameter.m_nYanderePoint = Convert.ToInt32(paramNode.InnerText);
					break;
				case "Muku":
					resourceParameter.m_nMukuPoint = Convert.ToInt32(paramNode.InnerText);
					break;
				case "LimitTundere":
					resourceParameter.m_nLimitTunderePoint = Convert.ToInt32(paramNode.InnerText);
					break;
				case "LimitOzyousama":
					resourceParameter.m_nLimitOzyousamaPoint = Convert.ToInt32(paramNode.InnerText);
					break;
				case "LimitYandere":
					resourceParameter.m_nLimitYanderePoint = Convert.ToInt32(paramNode.InnerText);
					break;
				case "LimitMuku":
					resourceParameter.m_nLimitMukuPoint = Convert.ToInt32(paramNode.InnerText);
					break;
				case "CategoryTag":
					resourceParameter.m_strCategoryTag = paramNode.InnerText;
					break;
				// Skill children are handled in document order against the shared effect, trigger,
				// time and target variables, so order matters. A Name or Effect child must come
				// before any parameter child that casts and configures that effect.
				case "Skill":
				{
					XmlNodeList skillNodes = paramNode.ChildNodes;
					foreach (XmlNode skillNode in skillNodes)
					{
						switch (skillNode.Name)
						{
						case "Trigger":
						{
							XmlNodeList triggerNodes = skillNode.ChildNodes;
							// Only the child named Name picks the class. The whole sibling list,
							// including Name itself, is then passed to load so the object can read
							// its own parameters. An unknown name leaves the previous trigger, or
							// null, in place.
							foreach (XmlNode triggerNode in triggerNodes)
							{
								switch (triggerNode.Name)
								{
								case "Name":
									switch (triggerNode.InnerText)
									{
									case "HPTrigger":
										customCardTrigger = new CardHPTrigger();
										customCardTrigger.load(triggerNodes);
										break;
									case "ChantTrigger":
										customCardTrigger = new CardChantTrigger();
										customCardTrigger.load(triggerNodes);
										break;
									case "DamageTrigger":
										customCardTrigger = new CardDamageTrigger();
										customCardTrigger.load(triggerNodes);
										break;
									case "ChainDamageTrigger":
										customCardTrigger = new CardChainDamageTrigger();
										customCardTrigger.load(triggerNodes);
										break;
									case "ActRateTrigger":
										customCardTrigger = new CardActionRateTrigger();
										customCardTrigger.load(triggerNodes);
										break;
									case "NextChantTrigger":
										customCardTrigger = new CardNextChantTrigger();
										customCardTrigger.load(triggerNodes);
										break;
									case "NextActionTrigger":
										customCardTrigger = new CardNextActionTrigger();
										customCardTrigger.load(triggerNodes);
										break;
									case "InstantTrigger":
										customCardTrigger = new CardInstantTrigger();
										customCardTrigger.load(triggerNodes);
										break;
									}
									break;
								}
							}
							break;
						}
						case "Target":
						{
							XmlNodeList targetNodes = skillNode.ChildNodes;
							// Follows the same pattern as Trigger: the Name child chooses the
							// class, and load receives all of the siblings.
							foreach (XmlNode targetNode in targetNodes)
							{
								switch (targetNode.Name)
								{
								case "Name":
									switch (targetNode.InnerText)
									{
									case "Self":
										customCardTarget = new CardSelfTarget();
										customCardTarget.load(targetNodes);
										break;
									case "OtherAll":
										customCardTarget = new CardOtherAllTarget();
										customCardTarget.load(targetNodes);
										break;
									case "All":
										customCardTarget = new CardAllTarget();
										customCardTarget.load(targetNodes);
										break;
									case "RGB":
										customCardTarget = new CardRGBTarget();
										customCardTarget.load(targetNodes);
										break;
									case "HP":
										customCardTarget = new CardHPTarget();
										customCardTarget.load(targetNodes);
										break;
									case "Chant":
										customCardTarget = new CardChantTarget();
										customCardTarget.load(targetNodes);
										break;
									case "Attack":
										customCardTarget = new CardAttackTarget();
										customCardTarget.load(targetNodes);
										break;
									}
									break;
								}
							}
							break;
						}
						case "Time":
						{
							XmlNodeList timeNodes = skillNode.ChildNodes;
							foreach (XmlNode timeNode in timeNodes)
							{
								switch (timeNode.Name)
								{
								case "Name":
									switch (timeNode.InnerText)
									{
									// The name text does not match the class name: "Pers" creates
									// CardFixTime, "Fix" creates CardCertainFixTime and "Trigger"
									// creates CardDeadTriggerTime.
									case "Pers":
										customCardTime = new CardFixTime();
										customCardTime.load(timeNodes);
										break;
									case "Fix":
										customCardTime = new CardCertainFixTime();
										customCardTime.load(timeNodes);
										break;
									case "OneTime":
										customCardTime = new CardOneTime();
										customCardTime.load(timeNodes);
										break;
									case "Multi":
										customCardTime = new CardMultiTime();
										customCardTime.load(timeNodes);
										break;
									case "FixFloat":
										customCardTime = new CardCertainFloatTime();
										customCardTime.load(timeNodes);
										break;
									case "Trigger":
										customCardTime = new CardDeadTriggerTime();
										customCardTime.load(timeNodes);
										break;
									case "Damage":
										customCardTime = new CardDamageTime();
										customCardTime.load(timeNodes);
										break;
									}
									break;
								}
							}
							break;
						}
						case "Effect":
						{
							XmlNodeList effectNodes = skillNode.ChildNodes;
							foreach (XmlNode effectNode in effectNodes)
							{
								switch (effectNode.Name)
								{
								case "Name":
									switch (effectNode.InnerText)
									{
									// A later Effect block, or a Name child directly under Skill,
									// replaces any effect created earlier in the same card.
									case "AttackRate":
										customCardEffect = new CardEffectAttackRate();
										customCardEffect.load(effectNodes);
										break;
									case "DefenseRate":
										customCardEffect = new CardEffectDefenseRate();
										customCardEffect.load(effectNodes);
										break;
									case "SpeedRate":
										customCardEffect = new CardEffectChantSpeed();
										customCardEffect.load(effectNodes);
										break;
									case "Attack":
										customCardEffect = new CardEffectAttack();
										customCardEffect.load(effectNodes);
										break;
									case "SwitchAttack":
										customCardEffect = new CardEffectSwitchAttack();
										customCardEffect.load(effectNodes);
										break;
									case "SelfSwitchAttack":
										customCardEffect = new CardEffectSelfSwitchAttack();
										customCardEffect.load(effectNodes);
										break;
									case "AttackFix":
										customCardEffect = new CardEffectAttackFix();
										customCardEffect.load(effectNodes);
										break;
									case "Recover":
										customCardEffect = new CardEffectRecover2();
										customCardEffect.load(effectNodes);
										break;
									case "RecoverFix":
										customCardEffect = new CardEffectRecoverFix();
										customCardEffect.load(effectNodes);
										break;
									case "ChantCancel":
										customCardEffect = new CardEffectChantCancel();
										customCardEffect.load(effectNodes);
										break;
									case "DefenseCutSelf":
										customCardEffect = new CardEffectDefenseSelf();
										customCardEffect.load(effectNodes);
										break;
									case "LookAt":
										customCardEffect = new CardEffectLook();
										customCardEffect.load(effectNodes);
										break;
									case "Strong":
										customCardEffect = new CardEffectStrong();
										customCardEffect.load(effectNodes);
										break;
									}
									break;
								}
							}
							break;
						}
						// A Name directly under Skill creates an effect without calling load. Its
						// settings come from the sibling elements handled below, and those
						// elements must appear after it.
						case "Name":
							switch (skillNode.InnerText)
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
							((CardEffectRegist)customCardEffect).setProtectRate((float)Convert.ToDouble(skillNode.InnerText, CultureInfo.InvariantCulture));
							break;
						case "RiskRate":
							((CardEffectRisk)customCardEffect).setRiskRate((float)Convert.ToDouble(skillNode.InnerText, CultureInfo.InvariantCulture));
							break;
						case "DamageRate":
							((CardEffectSand)customCardEffect).setDamageRate((float)Convert.ToDouble(skillNode.InnerText, CultureInfo.InvariantCulture));
							break;
						case "RecoverRate":
							((CardEffectSand)customCardEffect).setRecoverRate((float)Convert.ToDouble(skillNode.InnerText, CultureInfo.InvariantCulture));
							break;
						case "SunRate":
							((CardEffectSun)customCardEffect).setSunRate((float)Convert.ToDouble(skillNode.InnerText, CultureInfo.InvariantCulture));
							break;
						case "SunDamageRate":
							((CardEffectSun)customCardEffect).setSunDamageRate((float)Convert.ToDouble(skillNode.InnerText, CultureInfo.InvariantCulture));
							break;
						case "RecoverLife":
							((CardEffectActionRecover)customCardEffect).setRecoverLife((float)Convert.ToDouble(skillNode.InnerText, CultureInfo.InvariantCulture));
							break;
						case "TechRate":
							((CardEffectTech)customCardEffect).setTechRate((float)Convert.ToDouble(skillNode.InnerText, CultureInfo.InvariantCulture));
							break;
						case "TechThreshold":
							((CardEffectTech)customCardEffect).setThresholdPower((float)Convert.ToDouble(skillNode.InnerText, CultureInfo.InvariantCulture));
							break;
						case "ExecuteTime":
							// ExecuteTime and DuringTime work on any effect type, but an effect
							// must already exist.
							customCardEffect.setExecuteTime((float)Convert.ToDouble(skillNode.InnerText, CultureInfo.InvariantCulture));
							break;
						case "DuringTime":
							customCardEffect.setDuringTime((float)Convert.ToDouble(skillNode.InnerText, CultureInfo.InvariantCulture));
							break;
						case "ThresholdLife":
							((CardEffectGeneral)customCardEffect).setThresholdLife((float)Convert.ToDouble(skillNode.InnerText, CultureInfo.InvariantCulture));
							break;
						case "RecoverRecoverRate":
							((CardEffectGeneral)customCardEffect).setRecoverRate((float)Convert.ToDouble(skillNode.InnerText, CultureInfo.InvariantCulture));
							break;
						case "DamageCount":
							((CardEffectGeneral)customCardEffect).setDamageCount(Convert.ToInt32(skillNode.InnerText));
							break;
						case "UpRank":
							((CardEffectGeneral)customCardEffect).setUpRank(Convert.ToInt32(skillNode.InnerText));
							break;
						case "TriggerType":
							switch (skillNode.InnerText)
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
							switch (skillNode.InnerText)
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
							switch (skillNode.InnerText)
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
							switch (skillNode.InnerText)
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
							switch (skillNode.InnerText)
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
			// A card with no effect gets a CardEffectNull plus defaults: one-time duration, self
			// target and instant trigger. Only the parts the XML did not give are filled in. Its
			// cutin flag comes from System/DefaultCutin.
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
				cardEffectNull.setCutin(bDefaultCutin);
				customCardEffect = cardEffectNull;
			}
			if (customCardEffect != null)
			{
				// Binds the trigger, target and time to the effect. For an effect that came from
				// the XML, any part the Skill did not define is passed as null, because defaults
				// are filled in only in the no-effect branch.
				customCardEffect.setSetting(customCardTrigger, customCardTarget, customCardTime);
			}
			resourceParameter.m_CardEffect = customCardEffect;
			// Cards are appended in document order. A card whose parsing throws is not added, but
			// the cards before it stay in the list.
			m_listCardParam.Add(resourceParameter);
		}
		XmlNodeList versionList = xmlDoc.GetElementsByTagName("Version");
		// With several Version elements or several No children, the last value wins. With none,
		// the version from an earlier read, or 0, remains.
		foreach (XmlNode versionNode in versionList)
		{
			XmlNodeList childNodes = versionNode.ChildNodes;
			foreach (XmlNode paramNode in childNodes)
			{
				switch (paramNode.Name)
				{
				case "No":
					m_fVersion = (float)Convert.ToDouble(paramNode.InnerText, CultureInfo.InvariantCulture);
					break;
				}
			}
		}
	}

	public bool isFileInput = true;

	/// <summary>
	/// Folder relative to the data path, as used by ReadXML. An empty value puts the file directly
	/// under the base folder.
	/// </summary>
	public string dirname = "data";

	public string fname = "Parameter.xml";

	/// <summary>
	/// Keeps the document most recently loaded by either read method.
	/// </summary>
	private XmlDocument xmlDoc;

	/// <summary>
	/// Created by Start and only ever appended to by ParseXML.
	/// </summary>
	private List<ResourceParameter> m_listCardParam;

	private ResourceSystemParameter m_SystemParameter;

	private float m_fVersion;
}
