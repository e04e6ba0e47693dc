/// <summary>
/// Fires from the first call in which the girl's event shows damage, and keeps firing through the
/// m_bDamaged latch. reset is empty, so the latch is never cleared here. Every result asks for an
/// added effect and passes on whether damage happened in this call.
/// </summary>
public class CardChainDamageTrigger : CustomCardTrigger
{
    private bool m_bDamaged = false;


    public CardChainDamageTrigger()
    {
        m_bDamaged = false;
    }

    public override CustomCardTrigger VirtualClone()
    {
        return new CardChainDamageTrigger(){
			m_bDamaged = this.m_bDamaged
		};
    }

    public override void reset()
    {
    }

    public override CustomCardTrigger.TriggerResult isTrigger(GirlObject girlObject)
    {

        CustomCardTrigger.TriggerResult ret = new CustomCardTrigger.TriggerResult();
        if (girlObject.getEvent().m_bDamaged)
        {
            m_bDamaged = true;
        }

        ret.m_bTrigger = girlObject.getEvent().m_bDamaged || m_bDamaged;
        ret.m_bAddEffect = true;
        ret.m_bDamaged = girlObject.getEvent().m_bDamaged;

        return ret;
    }
}
