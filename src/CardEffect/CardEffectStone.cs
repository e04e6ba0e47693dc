/*
 * Card effect that sets the girl parameter's stone flag on every execute; it holds no tuning, so
 * its clone is a plain new instance.
 */
using UnityEngine;

public class CardEffectStone : CustomCardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        CardEffectStone _clone = new CardEffectStone();
        return _clone;
    }

    //ストンと落ち着き

    public CardEffectStone()
    {
    }

    public override bool isTrigger(GirlObject girlObject)
    {
        return (true);
    }

    public override void OnExecute(GirlObject girlObject)
    {
        base.OnExecute(girlObject);
        girlObject.getGirlParam().setStone(true);
    }
}
