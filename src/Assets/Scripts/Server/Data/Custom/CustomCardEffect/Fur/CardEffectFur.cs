// 毛皮
public class CardEffectFur : CustomCardEffect
{
	/// <summary>
	/// There are no fields of its own, so a fresh instance is the whole subclass part of a clone.
	/// </summary>
	public override CustomCardEffect VirtualClone()
	{
		CardEffectFur _clone = new CardEffectFur();
		return _clone;
	}

	public override bool isTrigger(GirlObject girlObject)
	{
		return true;
	}

	public override void OnExecute(GirlObject girlObject)
	{
		base.OnExecute(girlObject);
		// The flag is set again on every execute, and nothing here clears it.
		girlObject.getGirlParam().setFur(true);
	}
}
