/*
 * Card effect that sets the girl parameter's sturdy flag on every execute; it holds no tuning, so
 * its clone is a plain new instance.
 */
using UnityEngine;

public class CardEffectSturdy : CustomCardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        CardEffectSturdy _clone = new CardEffectSturdy();
        return _clone;
    }

    //がっしり

    public CardEffectSturdy()
    {
    }

    public override bool isTrigger(GirlObject girlObject)
    {
        return (true);
    }

    public override void OnExecute(GirlObject girlObject)
    {
        base.OnExecute(girlObject);
        girlObject.getGirlParam().setSturdy(true);
    }
}
