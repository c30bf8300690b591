// Stand-in for Stan's Assets native plugins (social sharing, native popups, AdMob banner), device
// services not available here: a plain stand-in that prints what is shared or shown and reports the
// outcome a frame later.
using System;
using UnityEngine;

namespace SA.Common.Models
{
	public class Result
	{
		public bool IsSucceeded { get; }
	}
}

namespace SA.Common.Pattern
{
	/// <summary>
	/// The first use creates the object that carries T and keeps it across scene loads.
	/// </summary>
	public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T instance;

		public static T Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					instance = go.AddComponent<T>();
				}
				return instance;
			}
		}
	}
}

public enum InstagramPostResult
{
	Success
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
	public static void RecordInAppResolution(GADInAppResolution resolution) { Console.WriteLine("GoogleMobileAd RecordInAppResolution " + resolution); }
}

/// <summary>
/// iOS post results: never raised here, as the device is Android.
/// </summary>
public static class IOSSocialManager
{
	public static event Action<SA.Common.Models.Result> OnTwitterPostResult;
	public static event Action<SA.Common.Models.Result> OnFacebookPostResult;
	public static event Action<SA.Common.Models.Result> OnInstagramPostResult;
}

public static class IOSNativePopUpManager
{
	public static void showMessage(string title, string message) { Console.WriteLine("Popup " + title + ": " + message); }
}

public static class AndroidSocialGate
{
	public static event Action<bool, string> OnShareIntentCallback;

	static AndroidSocialGate() { StandIn.OnReset += () => OnShareIntentCallback = null; }

	static readonly string[] shareApps = { "com.twitter.android", "com.instagram.android", "com.facebook.katana" };

	/// <summary>
	/// The share goes to the first of the device's share apps whose package contains the pattern.
	/// </summary>
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern = "")
	{
		string app = Array.Find(shareApps, a => a.Contains(packageNamePattern));
		Console.WriteLine("Share intent to " + app + ": " + caption + " | " + message);
		StandIn.RunNextFrame(() => OnShareIntentCallback?.Invoke(app != null, app));
	}
}

public class AndroidInstagramManager : SA.Common.Pattern.Singleton<AndroidInstagramManager>
{
	public static event Action<InstagramPostResult> OnPostingCompleteAction;

	static AndroidInstagramManager() { StandIn.OnReset += () => OnPostingCompleteAction = null; }

	public void Share(Texture2D texture, string message)
	{
		Console.WriteLine("Instagram share: " + message);
		StandIn.RunNextFrame(() => OnPostingCompleteAction?.Invoke(InstagramPostResult.Success));
	}
}
