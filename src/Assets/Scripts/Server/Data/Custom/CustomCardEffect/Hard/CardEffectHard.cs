/// <summary>
/// Always triggers and only advances the base timer. m_fHardRate is public and also reachable
/// through the getter and setter; execution does not use it.
/// </summary>
public class CardEffectHard : CustomCardEffect
{
	public void setHardRate(float value)
	{
		this.m_fHardRate = value;
	}

	public float getHardRate()
	{
		return this.m_fHardRate;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		return true;
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
	}

	public float m_fHardRate;
}
