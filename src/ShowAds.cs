/*
 * Shows the rewarded video and, if it finishes while the "skip" preference is 1, clears that flag
 * and has the scene's levelManager complete the skip.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ShowAds : MonoBehaviour {

	public void ShowRewardedAd () {
		Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
	}

	void HandleShowResult (ShowResult result) {
		// levelManager.OnLevelSkip stores "skip" before the ad starts.
		if (result == ShowResult.Finished && PlayerPrefs.GetInt ("skip") == 1) {
			PlayerPrefs.SetInt ("skip", 0);
			FindObjectOfType<levelManager> ().LevelSkipSuccess ();
		}
	}
}
