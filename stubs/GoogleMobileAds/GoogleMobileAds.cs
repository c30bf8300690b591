// Stand-in for Google Mobile Ads (GoogleMobileAds.Api), an ad service not available here: a plain
// stand-in whose ads load at once and print when shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Male
	}

	public enum AdPosition
	{
		Top
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		Gender gender;
		DateTime birthday;
		bool childDirected;
		readonly List<string> keywords = new List<string>();

		public override string ToString()
		{
			return gender + ", born " + birthday.ToString("yyyy-MM-dd") + ", child-directed " + childDirected + ", keywords " + string.Join(", ", keywords);
		}

		public class Builder
		{
			readonly AdRequest request = new AdRequest();

			public Builder SetGender(Gender gender) { request.gender = gender; return this; }
			public Builder SetBirthday(DateTime birthday) { request.birthday = birthday; return this; }
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { request.childDirected = tagForChildDirectedTreatment; return this; }
			public Builder AddKeyword(string keyword) { request.keywords.Add(keyword); return this; }
			public AdRequest Build() { return request; }
		}
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdClosed;
		bool loaded;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("AdMob interstitial load (" + request + ")");
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			Console.WriteLine("AdMob interstitial show");
			loaded = false;
			StandIn.RunNextFrame(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
		}
	}

	/// <summary>
	/// One shared instance, a new one after a reset.
	/// </summary>
	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance;

		static RewardBasedVideoAd() { StandIn.OnReset += () => instance = null; }

		public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }

		public event EventHandler<EventArgs> OnAdClosed;
		bool loaded;

		public void LoadAd(AdRequest request, string adUnitId)
		{
			loaded = true;
			Console.WriteLine("AdMob rewarded video load (" + request + ")");
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			Console.WriteLine("AdMob rewarded video show");
			loaded = false;
			StandIn.RunNextFrame(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
		}
	}

	public class BannerView
	{
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }

		public void LoadAd(AdRequest request) { Console.WriteLine("AdMob banner load at " + position + " (" + request + ")"); }
		public void Hide() { Console.WriteLine("AdMob banner hide"); }
	}
}
