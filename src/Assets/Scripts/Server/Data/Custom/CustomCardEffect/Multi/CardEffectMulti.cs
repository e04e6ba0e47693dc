/// <summary>
/// Always triggers and only advances the base timer. The multi rate is stored and read back through
/// getMultiRate; OnExecute does not use it.
/// </summary>
public class CardEffectMulti : CustomCardEffect
{
	public void setMultiRate(float value)
	{
		this.m_fMultiRate = value;
	}

	public float getMultiRate()
	{
		return this.m_fMultiRate;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		return true;
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
	}

	private float m_fMultiRate;
}
