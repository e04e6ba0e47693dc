// パワー。単純に攻撃力UP
public class CardEffectPower : CustomCardEffect
{
	public void setPowerRate(float value)
	{
		this.m_fPowerRate = value;
	}

	public float getPowerRate()
	{
		return this.m_fPowerRate;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		return true;
	}

	/// <summary>
	/// Every execute both sets the power flag and raises the red attack rank by one, so the rank
	/// keeps climbing while the effect runs.
	/// </summary>
	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
		girlObject.getGirlParam().setPower(true);
		girlObject.getGirlParam().incRedAttackRank();
	}

	/// <summary>
	/// Only stored and returned by getPowerRate; OnExecute does not read it.
	/// </summary>
	private float m_fPowerRate;
}
