/*
 * Red pattern: picks cards whose red reaches 200, others below 1.
 */
using UnityEngine;


public class RedComPattern : CustomComPattern
{
	public RedComPattern()
	{
		_thresholdR = 200;
		_ComPattern = ComAI.eComPattern.Red;
	}
}
