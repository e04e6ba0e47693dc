/// <summary>
/// Always triggers and only advances the base timer. m_fGlassRate is public and also reachable
/// through its getter and setter; OnExecute does not read it.
/// </summary>
public class CardEffectGlass : CustomCardEffect
{
	public void setGlassRate(float value)
	{
		this.m_fGlassRate = value;
	}

	public float getGlassRate()
	{
		return this.m_fGlassRate;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		return true;
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
	}

	public float m_fGlassRate;
}
