public class CardEffectBirst : CustomCardEffect
{
	public enum eColor
	{
		kCOLOR_R,
		kCOLOR_G,
		kCOLOR_B
	}

	public void setThresholdLife(float life)
	{
		this.m_ThresholdLife = life;
	}

	public void setColorType(CardEffectBirst.eColor col)
	{
		this.m_Color = col;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		return girlObject.getLife() < girlObject.getMaxLife() * this.m_ThresholdLife;
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
		girlObject.getGirlParam().incAttackRank();
	}

	private float m_ThresholdLife;

	private CardEffectBirst.eColor m_Color;
}
