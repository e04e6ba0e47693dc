/*
 * Holds the data for one card: id, phase, type enums, four localized text sets, cost and timing
 * values, several ColorRGB values, character point values and their limits, a category tag, an
 * illustration texture and an optional effect object. Localized getters pick the text for the
 * language set in LocalizeSystem, with English as the fallback. Clone builds a copy that
 * duplicates the colors and the effect. setCardEffect binds an effect back to its card and passes
 * it the card's current name and detail.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class CardParam
{
	/// <summary>
	/// Set to -1 in the constructor until setId assigns an id.
	/// </summary>
	private int m_nId;
	private int m_nPhase;

	private eCardType cardType;
	private eActType actType;
	private eCardCategory categoryType;

	/// <summary>
	/// StringData is a struct, so each set and get copies the whole name, flavor and detail triple;
	/// changing a returned copy does not change the card.
	/// </summary>
	private StringData	stringDataJp;
	private StringData	stringDataEn;
	private StringData	stringDataKo;
	private StringData	stringDataCh;

	private string nameImage;

	private float useCostTime;
	private ColorRGB passivColor;
	private ColorRGB defenseColor;
	
	private float effectCostTime;
	private ColorRGB effectColor;
	private ColorRGB atkRateColor;
	private ColorRGB atkRateSmallColor;

	private float lifeThreshold;

	private ColorRGB cancelColor;
	private ColorRGB limitColor;
	private float slipDamage;
	private float coolTime;

	private int tunderePoint;
	private int ozyousamaPoint;
	private int yanderePoint;
	private int mukuPoint;
	private int limitTunderePoint;
	private int limitOzyousamaPoint;
	private int limitYanderePoint;
	private int limitMukuPoint;
	
	/// <summary>
	/// Stays "NONE" until the CategoryTag property sets it.
	/// </summary>
	private string categoryTag = "NONE";
	
	/// <summary>
	/// Null until loadImage runs, and null again after unloadImage; Clone shares the same Texture
	/// reference.
	/// </summary>
	private Texture imageCard;
	private CustomCardEffect m_CardEffect;
	
	public CardParam()
	{
		m_nId = -1;
		m_nPhase = 0;

		// Each color starts as its own ColorRGB instance, so the color getters return an object
		// unless a setter was given null.
		passivColor = new ColorRGB();
		defenseColor = new ColorRGB();

		effectColor = new ColorRGB();
		atkRateColor = new ColorRGB();
		atkRateSmallColor = new ColorRGB();

		cancelColor = new ColorRGB();
		limitColor = new ColorRGB();
		slipDamage = 0.0f;

		m_CardEffect = null;
	}

	/// <summary>
	/// Value fields and text structs are copied, each ColorRGB goes through its own Clone, and the
	/// texture reference is shared rather than reloaded.
	/// </summary>
	public CardParam Clone() 
	{
		CardParam clone = new CardParam();
		clone.m_nId = m_nId;
		clone.m_nPhase = m_nPhase;

		clone.cardType = cardType;
		clone.actType = actType;
		clone.categoryType = categoryType;

		clone.stringDataJp = stringDataJp;
		clone.stringDataEn = stringDataEn;
		clone.stringDataKo = stringDataKo;
		clone.stringDataCh = stringDataCh;

		clone.nameImage = nameImage;
		
		clone.useCostTime = useCostTime;
		clone.passivColor = passivColor.Clone();
		clone.defenseColor = defenseColor.Clone();
		
		clone.effectCostTime = effectCostTime;
		clone.effectColor = effectColor.Clone();
		clone.atkRateColor = atkRateColor.Clone();
		clone.atkRateSmallColor = atkRateSmallColor.Clone();

		clone.cancelColor = cancelColor.Clone();
		clone.lifeThreshold = lifeThreshold;
		clone.limitColor = limitColor.Clone();
		clone.slipDamage = slipDamage;
		clone.coolTime = coolTime;

		clone.tunderePoint = tunderePoint;
		clone.ozyousamaPoint = ozyousamaPoint;
		clone.yanderePoint = yanderePoint;
		clone.mukuPoint = mukuPoint;
		clone.limitTunderePoint = limitTunderePoint;
		clone.limitOzyousamaPoint = limitOzyousamaPoint;
		clone.limitYanderePoint = limitYanderePoint;
		clone.limitMukuPoint = limitMukuPoint;
		clone.categoryTag = categoryTag;

		clone.imageCard = imageCard;

		// The effect is cloned and passed through setCardEffect so that the copy's effect points
		// back at the new card, not the source, and gets its name and detail refreshed for the
		// current language.
		clone.m_CardEffect = null;
		if (m_CardEffect != null) {
			clone.m_CardEffect = m_CardEffect.Clone();
			clone.setCardEffect(clone.m_CardEffect);
		}
		
		return clone;
	}

	public void setId( int id )
	{
		m_nId = id;
	}
	public int getId()
	{
		return m_nId;
	}

	public void setPhase( int phase )
	{
		m_nPhase = phase;
	}
	public int getPhase()
	{
		return m_nPhase;
	}

	public void setStringDataJp( StringData data )
	{
		stringDataJp = data;
	}
	public StringData getStringDataJp()
	{
		return stringDataJp;
	}

	public void setStringDataEn( StringData data )
	{
		stringDataEn = data;
	}
	public StringData getStringDataEn()
	{
		return stringDataEn;
	}

	public void setStringDataKo( StringData data )
	{
		stringDataKo = data;
	}
	public StringData getStringDataKo()
	{
		return stringDataKo;
	}
	
	public void setStringDataCh( StringData data )
	{
		stringDataCh = data;
	}
	public StringData getStringDataCh()
	{
		return stringDataCh;
	}
	
	public string getDetail()
	{
		// Japanese, Korean and Chinese map to their own text; every other language, English
		// included, falls through to the English set.
		switch( SingletonMonoBehaviour<LocalizeSystem>.Instance.GetLanguage){
			case LocalizeSystem.Language.Japanese:
			return getStringDataJp().detail;
			
			case LocalizeSystem.Language.Korean:
			return getStringDataKo().detail;

			case LocalizeSystem.Language.Chinese:
			return getStringDataCh().detail;

			default:
			return getStringDataEn().detail;
		}
	}

	public void setSlipDamage( float dmg )
	{
		slipDamage = dmg;
	}
	public float getSlipDamage()
	{
		return slipDamage;
	}
	
	/// <summary>
	/// A null effect is ignored, so this cannot clear an existing effect. The text sets should be
	/// filled first, because the name and detail are copied into the effect at this moment, and
	/// nothing here refreshes them on a language change.
	/// </summary>
	public void setCardEffect( CustomCardEffect effect )
	{
		if (effect != null) {
			effect.setName( getNameCard() );
			effect.setDetail( getDetail() );
			m_CardEffect = effect;
			m_CardEffect.setCardParam(this);
		}
	}
	public CustomCardEffect getCardEffect()
	{
		return m_CardEffect;
	}
	
	public void setCardType( eCardType type ) {
		cardType = type;
	}
	public eCardType getCardType() {
		return cardType;
	}

	public void setActType( eActType type ) {
		actType = type;
	}
	public eActType getActType() {
		return actType;
	}

	public void setCategoryType( eCardCategory type ) {
		categoryType = type;
	}
	public eCardCategory getCategoryType() {
		return categoryType;
	}
	
	/// <summary>
	/// Reads the fields directly rather than through getters, with the same language choice as
	/// getDetail.
	/// </summary>
	public string getFlavor() 
	{
		switch( SingletonMonoBehaviour<LocalizeSystem>.Instance.GetLanguage){
			case LocalizeSystem.Language.Japanese:
			return stringDataJp.txtFlavor;
		
			case LocalizeSystem.Language.Korean:
			return stringDataKo.txtFlavor;

			case LocalizeSystem.Language.Chinese:
			return stringDataCh.txtFlavor;

			default:
			return stringDataEn.txtFlavor;
		}
	}

	public void setNameImage( string name ) {
		nameImage = name;
	}
	public string getNameImage() {
		return nameImage;
	}

	public string getNameCard()
	{
		switch( SingletonMonoBehaviour<LocalizeSystem>.Instance.GetLanguage){
			case LocalizeSystem.Language.Japanese:
			return stringDataJp.nameCard;
			
			case LocalizeSystem.Language.Korean:
			return stringDataKo.nameCard;

			case LocalizeSystem.Language.Chinese:
			return stringDataCh.nameCard;

			default:
			return stringDataEn.nameCard;
		}
	}

	public void setUseCostTime( float time ) {
		useCostTime = time;
	}
	public float getUseCostTime() {
		return useCostTime;
	}
	
	public void setPassivColor( ColorRGB color ) {
		passivColor = color;
	}
	public ColorRGB getPassivColor() {
		return passivColor;
	}

	public void setDefenseColor( ColorRGB color ) {
		defenseColor = color;
	}
	public ColorRGB getDefenseColor() {
		return defenseColor;
	}
	
	public void setEffectCostTime( float time ) {
		effectCostTime = time;
	}
	public float getEffectCostTime() {
		return effectCostTime;
	}

	public void setEffectColor( ColorRGB color ) {
		effectColor = color;
	}
	public ColorRGB getEffectColor() {
		return effectColor;
	}

	public void setCoolTime( float time ) {
		coolTime = time;
	}
	public float getCoolTime() {
		return coolTime;
	}

	public void setAtkRateColor( ColorRGB color ) {
		atkRateColor = color;
	}
	public ColorRGB getAtkRateColor() {
		return atkRateColor;
	}
		
	/// <summary>
	/// Has no setter; callers receive the instance created in the constructor or copied by Clone.
	/// </summary>
	public ColorRGB getAtkRateSmallColor() {
		return atkRateSmallColor;
	}
	
	public void setLifeThreshold( float threshold ) {
		lifeThreshold = threshold;
	}
	public float getLifeThreshold() {
		return lifeThreshold;
	}

	public void setCancelColor( ColorRGB color ) {
		cancelColor = color;
	}
	public ColorRGB getCancelColor() {
		return cancelColor;
	}
	
	/// <summary>
	/// Like the small attack-rate color, this is reachable only through its getter.
	/// </summary>
	public ColorRGB getLimitColor() {
		return limitColor;
	}
	
	/// <summary>
	/// Point setters store the value as given, with no clamping against the matching limit
	/// properties.
	/// </summary>
	public void setTunderePoint( int value ) {
		tunderePoint = value;
	}
	public int getTunderePoint() {
		return tunderePoint;
	}
	
	public void setOzyousamaPoint( int value ) {
		ozyousamaPoint = value;
	}
	public int getOzyousamaPoint() {
		return ozyousamaPoint;
	}
	
	public void setYanderePoint( int value ) {
		yanderePoint = value;
	}
	public int getYanderePoint() {
		return yanderePoint;
	}
	
	public void setMukuPoint( int value ) {
		mukuPoint = value;
	}
	public int getMukuPoint() {
		return mukuPoint;
	}

	/// <summary>
	/// Plain properties for the limits paired with the four point values; no range is enforced.
	/// </summary>
	public int LimitTunderePoint {
		set { limitTunderePoint = value; }
		get { return limitTunderePoint; }
	}
	public int LimitOzyousamaPoint {
		set { limitOzyousamaPoint = value; }
		get { return limitOzyousamaPoint; }
	}
	public int LimitYanderePoint {
		set { limitYanderePoint = value; }
		get { return limitYanderePoint; }
	}
	public int LimitMukuPoint {
		set { limitMukuPoint = value; }
		get { return limitMukuPoint; }
	}

	public string CategoryTag {
		set { this.categoryTag = value; }
		get { return this.categoryTag; }
	}

	public Texture ImageCard {
		get { return imageCard; }
	}

	/// <summary>
	/// Strips a trailing ".png" from the stored name before loading, e.g. "card01.png" becomes
	/// "card01". nameImage must be set first, since Regex.Replace throws on a null input.
	/// </summary>
	public void loadImage()
	{
		var name = nameImage;
		name = Regex.Replace(name, ".png$", string.Empty); // 末尾のいらない部分をけす
		this.imageCard = SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceCardView.LoadIllust(name);
	}

	/// <summary>
	/// Only drops this card's reference; nothing here frees the texture asset itself.
	/// </summary>
	public void unloadImage()
	{
		imageCard = null;
	}

	/// <summary>
	/// kCARD_NONE is the zero value, so a card that is never given a type reads as none.
	/// </summary>
	public enum eCardType
	{
		kCARD_NONE = 0,
		kCARD_PASSIV,
		kCARD_ACTION,
	};

	public enum eActType
	{
		kACT_NONE = 0,
		kACT_ATTACK,
		kACT_CANCEL,
		kACT_ASSIST,
	};

	public enum eCardCategory
	{
		kCATEGORY_NONE = 0,
		kCATEGORY_STATUS_UP,
		kCATEGORY_ATTACK_UP,
		kCATEGORY_DEFENSE_UP,
		kCATEGORY_SPEED_UP,
		kCATEGORY_ATTACK_ACTION,
	};

	/// <summary>
	/// Three localized strings per language; a default value has all three set to null.
	/// </summary>
	public struct StringData {
		public string nameCard;
		public string txtFlavor;
		public string detail;
	};

};
