/*
 * Card effect that, on each execute, sets the sun flag and raises the red attack rank by one. The
 * sun rate and sun damage rate are only stored, copied by VirtualClone and returned by the
 * getters; OnExecute reads neither.
 */
using UnityEngine;

public class CardEffectSun : CustomCardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        CardEffectSun _clone = new CardEffectSun();
        // Copy both rates so the clone matches its source.
        _clone.m_fSunRate = m_fSunRate;
        _clone.m_fSunDamageRate = m_fSunDamageRate;
        return _clone;
    }

    //日差し
    private float m_fSunRate;
    private float m_fSunDamageRate;

    public CardEffectSun()
    {
    }

    public void setSunRate(float value)
    {
        m_fSunRate = value;
    }

    public float getSunRate()
    {
        return (m_fSunRate);
    }

    public void setSunDamageRate(float value)
    {
        m_fSunDamageRate = value;
    }

    public float getSunDamageRate()
    {
        return (m_fSunDamageRate);
    }

    public override bool isTrigger(GirlObject girlObject)
    {
        return (true);
    }

    public override void OnExecute(GirlObject girlObject)
    {
        base.OnExecute(girlObject);
        girlObject.getGirlParam().setSun(true);
        girlObject.getGirlParam().incRedAttackRank();
    }
}
