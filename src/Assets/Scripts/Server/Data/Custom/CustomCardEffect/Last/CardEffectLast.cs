/// <summary>
/// The standby timer grows while the girl stays in standby and restarts when she leaves it. Once it
/// passes getDuringTime, m_bTrigger stays true from then on. Each execute then raises the attack
/// rank by one step.
/// </summary>
public class CardEffectLast : CustomCardEffect
{
	public CardEffectLast()
	{
		this.m_fStandbyTime = 0f;
		this.m_bTrigger = false;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		if (girlObject.getGirlParam().isStandbyState())
		{
			this.m_fStandbyTime += UnityEngine.Time.deltaTime;
		}
		else
		{
			this.m_fStandbyTime = 0f;
		}
		if (this.m_fStandbyTime > base.getDuringTime())
		{
			this.m_bTrigger = true;
		}
		return this.m_bTrigger;
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
		girlObject.getGirlParam().incAttackRank();
	}

	private float m_fStandbyTime;

	private bool m_bTrigger;
}
