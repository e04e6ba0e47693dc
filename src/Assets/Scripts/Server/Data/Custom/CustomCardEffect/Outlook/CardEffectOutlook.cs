/// <summary>
/// Always triggers. Each execute advances the base timer and sets the outlook flag on the girl's
/// parameters. VirtualClone returns a fresh instance because there are no fields to copy.
/// </summary>
public class CardEffectOutlook : CustomCardEffect
{
	public override CustomCardEffect VirtualClone()
	{
		CardEffectOutlook _clone = new CardEffectOutlook();
		return _clone;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		return true;
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
		girlObject.getGirlParam().setOutlook(true);
	}
}
