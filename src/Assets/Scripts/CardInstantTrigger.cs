/*
 * Fires unconditionally on every call and has no settings. load therefore ignores its XML, and a
 * clone needs no copied state.
 */
using System.Xml;


public class CardInstantTrigger : CustomCardTrigger
{
    public CardInstantTrigger()
    {
    }

    public override CustomCardTrigger VirtualClone()
    {
        CardInstantTrigger ret = new CardInstantTrigger();

        return ret;
    }

    public override CustomCardTrigger.TriggerResult isTrigger(GirlObject girlObject)
    {
        return new CustomCardTrigger.TriggerResult() { m_bTrigger = true };
    }

    public override void load(XmlNodeList node)
    {
    }
}
