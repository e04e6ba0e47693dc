/// <summary>
/// Pairs one color pattern with a random weight and the strategy object that plays it. The weight
/// is drawn with UnityEngine.Random.Range on ints, whose upper bound is exclusive: most patterns
/// get 10 to template.getRate(pattern)−1, while White is redrawn from 0. For example, a rate of 50
/// gives 10–49 for Red, or 0–49 for White. The switch then builds the matching strategy, and
/// executeCom forwards the deck to that strategy's execute.
/// </summary>
public class ComPatternRate
{
	private ComAI.eComPattern _comPattern;
	private int _ratePattern;
    private CustomComPattern _ComPatternLogic;

	public ComPatternRate(ComAI.eComPattern pattern, ComTemplate template)
	{
        _comPattern = pattern;
		_ratePattern = UnityEngine.Random.Range(10, template.getRate(pattern));
        if(pattern == ComAI.eComPattern.White)
        {
            _ratePattern = UnityEngine.Random.Range(0, template.getRate(pattern));
        }

        switch(pattern)
        {
            case ComAI.eComPattern.Red: _ComPatternLogic = new RedComPattern(); break;
            case ComAI.eComPattern.Green: _ComPatternLogic = new GreenComPattern(); break;
            case ComAI.eComPattern.Blue: _ComPatternLogic = new BlueComPattern(); break;
            case ComAI.eComPattern.White: _ComPatternLogic = new WhiteComPattern(); break;
            default: UnityEngine.Debug.LogError("====Error! COM================="); break;
        }
	}

    public ComAI.eComPattern ComPattern
    {
        get {return _comPattern;}
    }
	public int RatePattern
	{
		get { return _ratePattern; }
	}

    public ComPatternSwitch.ComExec executeCom(DeckSystem deckSystem)
    {
        return _ComPatternLogic.execute(deckSystem);
    }
}
