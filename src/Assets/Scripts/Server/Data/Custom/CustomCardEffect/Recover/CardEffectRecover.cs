/// <summary>
/// Counts time spent outside standby and resets the timer on returning to standby. When the count
/// passes getDuringTime, isTrigger restarts the timer and returns true, and execute adds
/// m_fRecoverRate times max life. Example: 0.1 with max 500 adds 50 each time. Otherwise it falls
/// back to the base result of false.
/// </summary>
public class CardEffectRecover : CustomCardEffect
{
	public CardEffectRecover()
	{
		this.m_fStandbyTime = 0f;
	}

	public void setRecoverRate(float rate)
	{
		this.m_fRecoverRate = rate;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		if (!girlObject.getGirlParam().isStandbyState())
		{
			this.m_fStandbyTime += UnityEngine.Time.deltaTime;
		}
		else
		{
			this.m_fStandbyTime = 0f;
		}
		if (this.m_fStandbyTime > base.getDuringTime())
		{
			this.m_fStandbyTime = 0f;
			return true;
		}
		return base.isTrigger(girlObject);
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
		girlObject.setLife(girlObject.getLife() + girlObject.getMaxLife() * this.m_fRecoverRate);
		this.m_fStandbyTime = 0f;
	}

	private float m_fStandbyTime;

	private float m_fRecoverRate;
}
