/*
 * A pattern that never acts: execute returns an empty result and drags no card.
 */
using UnityEngine;
using UnityEngine.UI;


public class OzyousamaComPattern : CustomComPattern
{
	public OzyousamaComPattern()
	{
	}

	public override ComPatternSwitch.ComExec execute(DeckSystem deckSystem)
	{
		ComPatternSwitch.ComExec exec = new ComPatternSwitch.ComExec();
		return exec;
	}
}
