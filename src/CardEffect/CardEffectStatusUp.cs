/*
 * Card effect that raises one chosen status, attack, speed or defense, by a configured number of
 * ranks each time it executes; setStatus and setUpRank configure it before use.
 */
using UnityEngine;

public class CardEffectStatusUp : CustomCardEffect
{
    //ステータスUP
    public enum eStatus
    {
        kSTATUS_ATTACK,
        kSTATUS_SPEED,
        kSTATUS_DEFENSE,
    };
    private eStatus m_eStatus;
    private int m_nUpRank;

    public CardEffectStatusUp()
    {
    }

    public void setStatus(eStatus stat)
    {
        m_eStatus = stat;
    }

    public void setUpRank(int rank)
    {
        m_nUpRank = rank;
    }

    public override bool isTrigger(GirlObject girlObject)
    {
        return (true);
    }

    public override void OnExecute(GirlObject girlObject)
    {
        base.OnExecute(girlObject);
        // One increment per rank: a rank of 2 with kSTATUS_DEFENSE calls incDefenseRank twice, and
        // a zero or negative rank does nothing.
        for (int i = 0; i < m_nUpRank; ++i)
        {
            switch (m_eStatus)
            {
                case eStatus.kSTATUS_ATTACK:
                    girlObject.getGirlParam().incAttackRank();
                    break;
                case eStatus.kSTATUS_DEFENSE:
                    girlObject.getGirlParam().incDefenseRank();
                    break;
                case eStatus.kSTATUS_SPEED:
                    girlObject.getGirlParam().incSpeedRank();
                    break;
            }
        }
    }
}
