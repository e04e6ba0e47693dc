/*
 * Stateless card effect whose clone is a new instance; execution uses CardEffect's empty hooks.
 */
using UnityEngine;



//カード効果
public class CardEffectDamageReverse : CardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        CardEffectDamageReverse _clone = new CardEffectDamageReverse();
        return _clone;
    }
}
