/// <summary>
/// Always triggers and only advances the base timer. The fat rate is stored and read back through
/// getFatRate; OnExecute does not use it.
/// </summary>
public class CardEffectFat : CustomCardEffect
{
	public void setFatRate(float value)
	{
		this.m_fFatRate = value;
	}

	public float getFatRate()
	{
		return this.m_fFatRate;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		return true;
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
	}

	private float m_fFatRate;
}
