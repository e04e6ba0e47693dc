/*
 * Speed card effect whose stored rank grows by one on each execute while the girl is red-damaged,
 * then applies that many speed-rank increments.
 */
using UnityEngine;

public class CardEffectSpeed : CustomCardEffect
{
    //速さ倍率
    private int m_nSpeedRank;

    public CardEffectSpeed()
    {
        m_nSpeedRank = 0;
    }

    public override bool isTrigger(GirlObject girlObject)
    {
        return (m_nSpeedRank > 0 || girlObject.getGirlParam().isDamagedRed());
    }

    public override void OnExecute(GirlObject girlObject)
    {
        base.OnExecute(girlObject);
        if(girlObject.getGirlParam().isDamagedRed())
        {
            ++m_nSpeedRank;
        }
        // The rank persists across calls: two red-damaged runs give one increment, then two.
        for (int i = 0; i < m_nSpeedRank; ++i)
        {
            girlObject.getGirlParam().incSpeedRank();
        }
    }
}
