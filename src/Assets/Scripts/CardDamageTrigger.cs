/// <summary>
/// Fires once the girl's event reports damage, and keeps firing afterwards through m_bDamaged until
/// reset clears it. The latch is set only after the result is computed, so it affects later calls
/// only.
/// </summary>
public class CardDamageTrigger : CustomCardTrigger
{
    private bool m_bDamaged = false;

    public CardDamageTrigger()
    {
        m_bDamaged = false;
    }

    public override CustomCardTrigger VirtualClone()
    {
        return new CardDamageTrigger(){
			m_bDamaged = this.m_bDamaged			
		};
    }

    public override void reset()
    {
        m_bDamaged = false;
    }

    public override CustomCardTrigger.TriggerResult isTrigger(GirlObject girlObject)
    {
        CustomCardTrigger.TriggerResult ret = new CustomCardTrigger.TriggerResult();

        ret.m_bTrigger = girlObject.getEvent().m_bDamaged || m_bDamaged;
        if (girlObject.getEvent().m_bDamaged)
        {
            m_bDamaged = true;
        }


        return ret;
    }
}
