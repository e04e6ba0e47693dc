/// <summary>
/// Stores a protection colour type, always triggers, and only advances the base timer. Its setDead
/// hides the base method of the same name but does the same thing, setting the dead flag.
/// m_eProtectType defaults to kTYPE_NONE.
/// </summary>
public class CardEffectProtect : CustomCardEffect
{
	public enum eProtectType
	{
		kTYPE_NONE,
		kTYPE_RED,
		kTYPE_GREEN,
		kTYPE_BLUE
	}

	public void setProtectType(CardEffectProtect.eProtectType type)
	{
		this.m_eProtectType = type;
	}

	public CardEffectProtect.eProtectType getProtectType()
	{
		return this.m_eProtectType;
	}

	public void setDead()
	{
		this.m_bDead = true;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		return true;
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
	}

	private CardEffectProtect.eProtectType m_eProtectType;
}
