/*
 * Shows the "rewardedVideo" ad only when Ads is initialized, supported and ready; otherwise the
 * call does nothing. Only a finished view calls m_Result.MinusDec, while skipped or failed views
 * just log. m_Result must be assigned before an ad finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsScript : MonoBehaviour 
{
	public seqResult m_Result;
	public void ShowRewardedAd()
	{
		if (Advertisement.isInitialized && Advertisement.isSupported && Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}
	
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log("The ad was successfully shown.");
			m_Result.MinusDec();
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}
}
