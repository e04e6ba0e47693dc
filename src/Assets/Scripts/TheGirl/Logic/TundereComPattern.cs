/*
 * execute returns a new default ComExec without reading the deck or dragging any card.
 */
using UnityEngine;

/// <summary>
/// ツンデレ型のAI
/// </summary>
public class TundereComPattern : CustomComPattern
{
	public TundereComPattern()
	{
		
	}

	public override ComPatternSwitch.ComExec execute(DeckSystem deckSystem)
	{
		ComPatternSwitch.ComExec exec = new ComPatternSwitch.ComExec();

		return exec;
	}
}
