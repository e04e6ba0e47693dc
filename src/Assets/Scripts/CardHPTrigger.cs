/*
 * On each call, compares the girl's current life with a threshold under the chosen mode. It does
 * not latch, so the result turns false again once life leaves the range. The threshold and mode
 * come from load's XML or directly from setSetting.
 */
using System.Xml;
using System;
using System.Globalization;

public class CardHPTrigger : CustomCardTrigger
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

    public CardHPTrigger()
    {
    }

    public override CustomCardTrigger VirtualClone()
    {
        return new CardHPTrigger(){
			m_fThreshold = this.m_fThreshold,
			m_eUpperDown = this.m_eUpperDown
		};
    }

    /// <summary>
    /// Sets the threshold and mode directly in code instead of through XML. For example,
    /// setSetting(30, kDOWN) fires whenever getLife() is 30 or less.
    /// </summary>
    public void setSetting(float th, eUpperDown up)
    {
        m_fThreshold = th;
        m_eUpperDown = up;
    }

    /// <summary>
    /// Empty because this trigger keeps no state between calls.
    /// </summary>
    public override void reset()
    {
    }

    public override CustomCardTrigger.TriggerResult isTrigger(GirlObject girlObject)
    {
        CustomCardTrigger.TriggerResult ret = new CustomCardTrigger.TriggerResult();
        switch (m_eUpperDown)
        {
            case eUpperDown.kEQAUL:
                // Uses exact equality, so in kEQAUL mode only a life value exactly equal to the
                // threshold fires.
                ret.m_bTrigger = (girlObject.getLife() == m_fThreshold);
                break;
            case eUpperDown.kUP:
                ret.m_bTrigger = (girlObject.getLife() >= m_fThreshold);
                break;
            case eUpperDown.kDOWN:
                ret.m_bTrigger = (girlObject.getLife() <= m_fThreshold);
                break;
            default:
                break;
        }

        return ret;
    }

    public override void load(XmlNodeList node)
    {
        foreach (XmlNode nd in node)
        {
            switch (nd.Name)
            {
                case "Threshold":
                    // Parsed with the invariant culture so the decimal separator is always a
                    // point. Unknown UpperDown text leaves the previous mode in place.
                    m_fThreshold = (float)Convert.ToDouble(nd.InnerText, CultureInfo.InvariantCulture);
                    break;
                case "UpperDown":
                    switch (nd.InnerText)
                    {
                        case "Up":
                            m_eUpperDown = CardHPTrigger.eUpperDown.kUP;
                            break;
                        case "Down":
                            m_eUpperDown = CardHPTrigger.eUpperDown.kDOWN;
                            break;
                        case "Eqaul":
                            m_eUpperDown = CardHPTrigger.eUpperDown.kEQAUL;
                            break;
                        default:
                            break;
                    }
                    break;
            }
        }
    }
}
