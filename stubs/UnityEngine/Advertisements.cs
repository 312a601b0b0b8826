// Stand-in for the engine's ad service: a video "shows" at once and its result callback is answered
// straight away, with Finished unless a test sets another result.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed, Skipped, Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static ShowResult result = ShowResult.Finished;

		public static void Show(string zoneId, ShowOptions options)
		{
			if (options != null && options.resultCallback != null)
				options.resultCallback(result);
		}
	}
}
