/*
 * A one-shot card effect: when run, it asks the game engine to start a reload phase for the owning
 * player, then marks itself dead so CardEffectSystem.Update removes it.
 */
using UnityEngine;

public class CardEffectReload : CustomCardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        CardEffectReload _clone = new CardEffectReload();
        return _clone;
    }

    public CardEffectReload()
    {
    }

    public override bool isTrigger(GirlObject girlObject)
    {
        return (true);
    }
    
    public override void OnExecute(GirlObject girlObject)
    {
        base.OnExecute(girlObject);

        int playerNo = girlObject.getPlayerIndex();
        GlobalSpace.Instance.m_GameEngine.reloadPhase(playerNo);

        m_bDead = true;
    }
}
