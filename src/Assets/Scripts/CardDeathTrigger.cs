/// <summary>
/// Overrides only cloning, so isTrigger keeps the base result of null.
/// </summary>
public class CardDeathTrigger : CustomCardTrigger
{
    public CardDeathTrigger() : base()
    {
    }

    public override CustomCardTrigger VirtualClone()
    {
        CardDeathTrigger ret = new CardDeathTrigger();

        return ret;
    }
}
