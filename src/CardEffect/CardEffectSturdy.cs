using UnityEngine;

public class CardEffectSturdy : CustomCardEffect
{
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
