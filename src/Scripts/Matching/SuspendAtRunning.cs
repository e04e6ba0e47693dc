/*
 * Deactivates the assigned target at Start, so it stays visible in the scene until play begins.
 */
using UnityEngine;

namespace MatchingWait
{
	public class SuspendAtRunning : MonoBehaviour
	{
		public GameObject target;
		void Start()
		{
			target.SetActive(false);
		}
	}

}
