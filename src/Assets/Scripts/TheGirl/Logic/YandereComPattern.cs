/*
 * execute returns a new default ComExec without reading the deck or dragging any card.
 */
using UnityEngine;

/// <summary>
/// ヤンデレ型のAI
/// </summary>
public class YandereComPattern : CustomComPattern
{
	public YandereComPattern()
	{
		
	}


	public override ComPatternSwitch.ComExec execute(DeckSystem deckSystem)
	{
		ComPatternSwitch.ComExec exec = new ComPatternSwitch.ComExec();

		return exec;
	}
}
