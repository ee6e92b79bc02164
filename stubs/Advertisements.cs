// Stand-in for Unity Ads (UnityEngine.Advertisements). No ad network here: Show records the
// showing and ends it at once as a watched ad ends, with Finished.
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
		public static int shown;

		public static void Show (string placementId, ShowOptions options)
		{
			shown++;
			options.resultCallback (ShowResult.Finished);
		}
	}
}
