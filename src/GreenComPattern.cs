/*
 * Green pattern: picks cards whose green reaches 200, others below 1.
 */
using UnityEngine;



public class GreenComPattern : CustomComPattern
{
	public GreenComPattern()
	{
		_thresholdG = 200;
		_ComPattern = ComAI.eComPattern.Green;
	}
}
