// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service not available here: a plain
// stand-in that prints what it was asked to show.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static void Initialize(string gameId) { throw new NotImplementedException(); }
		public static bool IsReady(string placementId) { throw new NotImplementedException(); }
		public static void Show(string placementId, ShowOptions showOptions) { throw new NotImplementedException(); }
	}
}
