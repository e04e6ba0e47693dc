/// <summary>
/// Always triggers. On execute it adds m_fRecoverLife times max life to current life, then marks
/// itself dead, so it applies once. Example: 0.25 with max 400 adds 100. VirtualClone carries the
/// rate over to the clone.
/// </summary>
public class CardEffectActionRecover : CustomCardEffect
{
	public override CustomCardEffect VirtualClone()
	{
		CardEffectActionRecover _clone = new CardEffectActionRecover();
		_clone.m_fRecoverLife = m_fRecoverLife;
		return _clone;
	}

	public void setRecoverLife(float value)
	{
		this.m_fRecoverLife = value;
	}

	public float getRecoverLife()
	{
		return this.m_fRecoverLife;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		return true;
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
		girlObject.setLife(girlObject.getLife() + girlObject.getMaxLife() * this.m_fRecoverLife);
		this.m_bDead = true;
	}

	private float m_fRecoverLife;
}
