/*
 * Ignores the first three calls, then fires as soon as a stacked card exists. From then on it
 * keeps firing through m_bTriggered. VirtualClone copies both the skip counter and the latch.
 */
using System.Xml;
//詠唱のカカンが満たされたら発火します。
public class CardNextChantTrigger : CustomCardTrigger
{
    public CardNextChantTrigger()
    {
        m_bTriggered = false;
        m_nSkipFrame = 0;
    }

    public override CustomCardTrigger VirtualClone()
    {
        return new CardNextChantTrigger(){
			m_bTriggered = this.m_bTriggered,
			m_nSkipFrame = this.m_nSkipFrame
		};
    }

    public override CustomCardTrigger.TriggerResult isTrigger(GirlObject girlObject)
    {

        CustomCardTrigger.TriggerResult ret = new CustomCardTrigger.TriggerResult();

        m_nSkipFrame++;


        // m_nSkipFrame first exceeds 3 on the fourth call, so calls one to three return false even
        // when a stacked card exists.
        if (m_nSkipFrame > 3)
        {

            if (girlObject.getStackCardParam() != null)
            {
                ret.m_bTrigger = true;
            }

            if (ret.m_bTrigger)
            {
                m_bTriggered = true;
            }

            ret.m_bTrigger = ret.m_bTrigger || m_bTriggered;
        }


        return ret;
    }

    public override void load(XmlNodeList node)
    {
    }
	
	private bool m_bTriggered;

    private int m_nSkipFrame;

}
