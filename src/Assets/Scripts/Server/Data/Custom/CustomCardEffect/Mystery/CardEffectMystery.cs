/// <summary>
/// Always triggers and only advances the base timer. The mystery rate is stored and read back
/// through getMysteryRate; OnExecute does not use it.
/// </summary>
public class CardEffectMystery : CustomCardEffect
{
	public void setMysteryRate(float value)
	{
		this.m_fMysteryRate = value;
	}

	public float getMysteryRate()
	{
		return this.m_fMysteryRate;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		return true;
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
	}

	private float m_fMysteryRate;
}
