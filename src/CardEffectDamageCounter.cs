/*
 * Stateless card effect whose clone is a new instance; execution uses CardEffect's empty hooks.
 */
using UnityEngine;

//カード効果
public class CardEffectDamageCounter : CardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        CardEffectDamageCounter _clone = new CardEffectDamageCounter();
        return _clone;
    }
}
