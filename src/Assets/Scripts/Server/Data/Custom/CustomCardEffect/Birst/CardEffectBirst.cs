/// <summary>
/// While life is below m_ThresholdLife times max life, each execute raises one colour's attack rank
/// by a step. The colour is chosen by m_Color, which defaults to red, the first enum member.
/// Example: threshold 0.5 with max 200 fires at life 99 but not at 100. The base timer also
/// advances.
/// </summary>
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
		switch (this.m_Color)
		{
		case CardEffectBirst.eColor.kCOLOR_R:
			girlObject.getGirlParam().incRedAttackRank();
			break;
		case CardEffectBirst.eColor.kCOLOR_G:
			girlObject.getGirlParam().incGreenAttackRank();
			break;
		case CardEffectBirst.eColor.kCOLOR_B:
			girlObject.getGirlParam().incBlueAttackRank();
			break;
		}
	}

	private float m_ThresholdLife;

	private CardEffectBirst.eColor m_Color;
}
