/*
 * Card effect that raises the risk flag on the girl's parameters each time it runs; the stored
 * risk rate is not read by OnExecute and is kept for readers of getRiskRate.
 */
using UnityEngine;

public class CardEffectRisk : CustomCardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        CardEffectRisk _clone = new CardEffectRisk();
        // The clone carries the rate, so copies keep the same tuning.
        _clone.m_fRiskRate = m_fRiskRate;
        return _clone;
    }

    //リスク
    private float m_fRiskRate;

    public CardEffectRisk()
    {
    }

    public void setRiskRate(float value)
    {
        m_fRiskRate = value;
    }

    public float getRiskRate()
    {
        return (m_fRiskRate);
    }

    public override bool isTrigger(GirlObject girlObject)
    {
        return (true);
    }

    public override void OnExecute(GirlObject girlObject)
    {
        base.OnExecute(girlObject);
        girlObject.getGirlParam().setRisk(true);
    }
}
