/*
 * Both methods pass their two strings and texture straight to AndroidSocialGate.StartShareIntent,
 * the Facebook one with an added "facebook" argument.
 */
using SA.Common.Pattern;
using UnityEngine;

/// <summary>
/// Shares screenshots through the device's share sheet.
/// </summary>
public class NativeShareManager : Singleton<NativeShareManager>
{
	public void ShareScreenShotWithoutCallback(string title, string message, Texture2D texture)
	{
		AndroidSocialGate.StartShareIntent(title, message, texture);
	}

	public void ShareGamePlayScreenShotOnFacebook(string text, string url, Texture2D texture)
	{
		AndroidSocialGate.StartShareIntent(text, url, texture, "facebook");
	}
}
