// Stand-in for the SocialConnector plug-in (native share sheet): prints what it was given.
using UnityEngine;

namespace SocialConnector
{
	public static class SocialConnector
	{
		public static void Share(string text, string url, string imagePath)
		{
			Debug.Log("SocialConnector.Share: " + text + " " + url + " " + imagePath);
		}
	}
}
