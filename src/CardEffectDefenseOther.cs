/*
 * Stateless card effect whose clone is a new instance; execution uses CardEffect's empty hooks.
 */
using UnityEngine;


//カード効果
public class CardEffectDefenseOther : CardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        CardEffectDefenseOther _clone = new CardEffectDefenseOther();
        return _clone;
    }
}
