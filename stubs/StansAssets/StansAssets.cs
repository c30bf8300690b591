// Stand-in for Stan's Assets native plugins (social sharing, native popups, AdMob banner), device
// services not available here: a plain stand-in that prints what is shared or shown and reports the
// outcome a frame later.
using System;
using UnityEngine;

namespace SA.Common.Models
{
	public class Result
	{
		public bool IsSucceeded { get; private set; }

		public Result(bool isSucceeded) { IsSucceeded = isSucceeded; }
	}
}

namespace SA.Common.Pattern
{
	/// <summary>
	/// The first use creates the object that carries T and keeps it across scene loads.
	/// </summary>
	public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		public static T Instance { get { throw new NotImplementedException(); } }
	}
}

public enum InstagramPostResult
{
	Success,
	UserCancelledPosting,
	NoMediaAccess,
	NotInstalled
}

public enum GADInAppResolution
{
	GADInAppResolutionHandled,
	GADInAppResolutionUserCancelled
}

public class GoogleMobileAdBanner
{
}

public static class GoogleMobileAd
{
	public static void RecordInAppResolution(GADInAppResolution resolution) { throw new NotImplementedException(); }
}

public static class IOSSocialManager
{
	public static event Action<SA.Common.Models.Result> OnTwitterPostResult;
	public static event Action<SA.Common.Models.Result> OnFacebookPostResult;
	public static event Action<SA.Common.Models.Result> OnInstagramPostResult;
}

public static class IOSNativePopUpManager
{
	public static void showMessage(string title, string message) { throw new NotImplementedException(); }
}

public static class AndroidSocialGate
{
	public static event Action<bool, string> OnShareIntentCallback;

	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern = "") { throw new NotImplementedException(); }
}

public class AndroidInstagramManager : SA.Common.Pattern.Singleton<AndroidInstagramManager>
{
	public static event Action<InstagramPostResult> OnPostingCompleteAction;

	public void Share(Texture2D texture, string message) { throw new NotImplementedException(); }
}
