/*
 * Blue pattern: picks cards whose blue reaches 200, others below 1.
 */
using UnityEngine;

public class BlueComPattern : CustomComPattern
{
	public BlueComPattern()
	{
		_thresholdB = 200;
		_ComPattern = ComAI.eComPattern.Blue;
	}
}
