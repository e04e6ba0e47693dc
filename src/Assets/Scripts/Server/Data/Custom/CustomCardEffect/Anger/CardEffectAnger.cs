/// <summary>
/// Whenever life is below m_ThresholdLife as a fraction of max life, each execute raises the attack
/// rank m_nUpRank times. Example: 0.3 with max 1000 fires below 300.
/// </summary>
public class CardEffectAnger : CustomCardEffect
{
	public void setUpRank(int rank)
	{
		this.m_nUpRank = rank;
	}

	public void setThresholdLife(float life)
	{
		this.m_ThresholdLife = life;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		return girlObject.getLife() < girlObject.getMaxLife() * this.m_ThresholdLife;
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
		for (int i = 0; i < this.m_nUpRank; i++)
		{
			girlObject.getGirlParam().incAttackRank();
		}
	}

	private float m_ThresholdLife;

	private int m_nUpRank;
}
