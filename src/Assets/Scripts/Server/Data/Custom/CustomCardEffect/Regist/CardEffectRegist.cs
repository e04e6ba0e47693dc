/// <summary>
/// Always triggers and only advances the base timer. The protect rate is stored and read back
/// through getProtectRate; OnExecute does not use it.
/// </summary>
public class CardEffectRegist : CustomCardEffect
{
	public void setProtectRate(float value)
	{
		this.m_fProtectRate = value;
	}

	public float getProtectRate()
	{
		return this.m_fProtectRate;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		return true;
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
	}

	private float m_fProtectRate;
}
