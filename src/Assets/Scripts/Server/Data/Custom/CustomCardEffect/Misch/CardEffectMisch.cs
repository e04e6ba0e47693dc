/// <summary>
/// Always triggers; executing only advances the base timer toward expiry.
/// </summary>
public class CardEffectMisch : CustomCardEffect
{
	public override bool isTrigger(GirlObject girlObject)
	{
		return true;
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
	}
}
