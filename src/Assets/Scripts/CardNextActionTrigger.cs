/*
 * Fires from the first call in which the girl's event reports a completed action. After that,
 * m_bTriggered keeps every later call firing too. Nothing here clears the latch, and clones copy
 * it.
 */
using System.Xml;
//行動完了したらトリガーを返すのに使われます。
public class CardNextActionTrigger : CustomCardTrigger
{
    private bool m_bTriggered;

    public CardNextActionTrigger()
    {
    }

    public override CustomCardTrigger VirtualClone()
    {
        return new CardNextActionTrigger(){
			m_bTriggered = this.m_bTriggered			
		};
    }

    public override CustomCardTrigger.TriggerResult isTrigger(GirlObject girlObject)
    {
        CustomCardTrigger.TriggerResult ret = new CustomCardTrigger.TriggerResult();

        if (girlObject.getEvent().m_bActioned)
        {
            ret.m_bTrigger = true;
        }

        if (ret.m_bTrigger)
        {
            m_bTriggered = true;
        }

        ret.m_bTrigger = ret.m_bTrigger || m_bTriggered;

        return ret;
    }

    public override void load(XmlNodeList node)
    {
    }
}
