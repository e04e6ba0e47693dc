/*
 * Decides whether the stacked card's attack rate meets a threshold read from XML, and latches once
 * it does. getAtkRate takes the largest channel of the stacked card's attack-rate colour.
 * isTrigger compares that value with m_fThreshold using the mode in m_eUpperDown. After one
 * comparison passes, m_bTriggered keeps every later call reporting a trigger. Before load runs,
 * the mode is equality with 0.
 */
using System.Xml;
using System;
using System.Globalization;

public class CardActionRateTrigger : CustomCardTrigger
{
    //	パラメータ
    public enum eUpperDown
    {
        kEQAUL,			//	閾値と同値
        kUP,            //  閾値以上
        kDOWN           //  閾値以下
    }

    private float m_fThreshold = 0f;
    private eUpperDown m_eUpperDown = eUpperDown.kEQAUL;
    /// <summary>
    /// Set by isTrigger and never cleared in this class; VirtualClone copies it, so a clone of a
    /// fired trigger also fires.
    /// </summary>
    private bool m_bTriggered;

    public CardActionRateTrigger()
        : base()
    {
        m_bTriggered = false;
    }

    public override CustomCardTrigger VirtualClone()
    {
        return new CardActionRateTrigger(){
			m_fThreshold = this.m_fThreshold,
			m_eUpperDown = this.m_eUpperDown,
			m_bTriggered = this.m_bTriggered
		};
    }

    /// <summary>
    /// Returns the largest of the R, G and B channels; for example, channels 0.2, 0.7 and 0.5 give
    /// 0.7. It calls getStackCardParam without a null check, so a stacked card must exist.
    /// </summary>
    public float getAtkRate(GirlObject girlObject)
    {
        float max = 0f;
        max = girlObject.getStackCardParam().getAtkRateColor().getR();
        if (max < girlObject.getStackCardParam().getAtkRateColor().getG()){
            max = girlObject.getStackCardParam().getAtkRateColor().getG();
        }

        if (max < girlObject.getStackCardParam().getAtkRateColor().getB()){
            max = girlObject.getStackCardParam().getAtkRateColor().getB();
        }
        
        return max;
    }

    public override CustomCardTrigger.TriggerResult isTrigger(GirlObject girlObject)
    {
        CustomCardTrigger.TriggerResult ret = new CustomCardTrigger.TriggerResult();

        // The null check comes first so getAtkRate never runs without a stacked card. A rate of 0
        // never triggers, so the default equal-to-0 setting can never fire here.
        if (girlObject.getStackCardParam() != null && getAtkRate(girlObject) > 0f)
        {
            switch (m_eUpperDown)
            {
                case eUpperDown.kEQAUL:
                    ret.m_bTrigger = (getAtkRate(girlObject) == m_fThreshold);
                    break;
                case eUpperDown.kUP:
                    ret.m_bTrigger = (getAtkRate(girlObject) >= m_fThreshold);
                    break;
                case eUpperDown.kDOWN:
                    ret.m_bTrigger = (getAtkRate(girlObject) <= m_fThreshold);
                    break;
                default:
                    break;
            }
        }

        if (ret.m_bTrigger)
        {
            m_bTriggered = true;
        }

        // Once latched, the result stays true even after the current rate stops matching.
        ret.m_bTrigger = ret.m_bTrigger || m_bTriggered;

        return ret;
    }

    public override void load(XmlNodeList node)
    {
        foreach (XmlNode nd in node)
        {
            switch (nd.Name)
            {
                case "Threshold":
                    // Parsed with the invariant culture so a decimal point reads the same under
                    // any system locale. UpperDown text other than Up, Down or Eqaul leaves the
                    // mode unchanged.
                    m_fThreshold = (float)Convert.ToDouble(nd.InnerText, CultureInfo.InvariantCulture);
                    break;
                case "UpperDown":
                    switch (nd.InnerText)
                    {
                        case "Up":
                            m_eUpperDown = CardActionRateTrigger.eUpperDown.kUP;
                            break;
                        case "Down":
                            m_eUpperDown = CardActionRateTrigger.eUpperDown.kDOWN;
                            break;
                        case "Eqaul":
                            m_eUpperDown = CardActionRateTrigger.eUpperDown.kEQAUL;
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }
    }
}
