/*
 * Card effect that turns on the girl parameter's tech flag whenever it executes. It stores a tech
 * rate and a power threshold that OnExecute does not read; they are exposed through getters, and
 * CardEffectSystem.findTech returns the first instance in a girl's list.
 */
using UnityEngine;

public class CardEffectTech : CustomCardEffect
{
    public override CustomCardEffect VirtualClone()
    {
        CardEffectTech _clone = new CardEffectTech();
        _clone.m_fTechRate = m_fTechRate;
        _clone.m_fThresholdPower = m_fThresholdPower;
        return _clone;
    }

    //技
    private float m_fTechRate;
    //閾値
    private float m_fThresholdPower;

    public CardEffectTech()
    {
    }

    public void setTechRate(float value)
    {
        m_fTechRate = value;
    }

    public float getTechRate()
    {
        return (m_fTechRate);
    }

    public void setThresholdPower(float power)
    {
        m_fThresholdPower = power;
    }

    public float getThresholdPower()
    {
        return (m_fThresholdPower);
    }

    public override bool isTrigger(GirlObject girlObject)
    {
        return (true);
    }

    public override void OnExecute(GirlObject girlObject)
    {
        base.OnExecute(girlObject);
        girlObject.getGirlParam().setTech(true);
    }
}
