// Stand-in for Unity Ads: there is no ad network here. Show shows nothing and reports the ad as finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static void Show(string placementId, ShowOptions showOptions) { showOptions.resultCallback(ShowResult.Finished); }
	}
}
