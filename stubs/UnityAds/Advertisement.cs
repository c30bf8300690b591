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
		/// <summary>
		/// The result each shown ad reports a frame later (a test may choose Skipped or Failed).
		/// </summary>
		public static ShowResult showResult = ShowResult.Finished;
		/// <summary>
		/// Ads are ready once initialized (a test may clear it to make them not ready).
		/// </summary>
		public static bool initialized;

		static Advertisement()
		{
			StandIn.OnReset += () =>
			{
				initialized = false;
				showResult = ShowResult.Finished;
			};
		}

		public static void Initialize(string gameId) { initialized = true; }
		public static bool IsReady(string placementId) { return initialized; }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Console.WriteLine("Unity Ads show " + placementId);
			ShowResult result = showResult;
			StandIn.RunNextFrame(() => showOptions.resultCallback?.Invoke(result));
		}
	}
}
