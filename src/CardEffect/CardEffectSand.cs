/*
 * Card effect that sets the girl parameter's send flag each time it executes. It also holds a
 * damage rate and a recover rate that only the getters expose, and CardEffectSystem.findSend
 * locates an instance of it.
 */
using UnityEngine;

public class CardEffectSand : CustomCardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        CardEffectSand _clone = new CardEffectSand();
        // Both rates are copied so a cloned effect keeps its tuning.
        _clone.m_fDamageRate = m_fDamageRate;
        _clone.m_fRecoverRate = m_fRecoverRate;
        return _clone;
    }

    private float m_fDamageRate;
    private float m_fRecoverRate;

    public CardEffectSand()
    {
    }

    public void setDamageRate(float value)
    {
        m_fDamageRate = value;
    }

    public float getDamageRate()
    {
        return (m_fDamageRate);
    }

    public void setRecoverRate(float value)
    {
        m_fRecoverRate = value;
    }

    public float getRecoverRate()
    {
        return (m_fRecoverRate);
    }

    public override bool isTrigger(GirlObject girlObject)
    {
        return (true);
    }

    public override void OnExecute(GirlObject girlObject)
    {
        base.OnExecute(girlObject);
        girlObject.getGirlParam().setSend(true);
    }
}
