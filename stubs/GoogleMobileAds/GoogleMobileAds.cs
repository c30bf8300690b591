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

	/// <summary>
	/// What an interstitial and a rewarded video share: a load makes it loaded, a show prints and
	/// closes it a frame later.
	/// </summary>
	public abstract class FullScreenAd
	{
		public event EventHandler<EventArgs> OnAdClosed;
		readonly string kind;
		bool loaded;

		protected FullScreenAd(string kind) { this.kind = kind; }

		protected void Load(AdRequest request)
		{
			loaded = true;
			Console.WriteLine("AdMob " + kind + " load (" + request + ")");
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			Console.WriteLine("AdMob " + kind + " show");
			loaded = false;
			StandIn.RunNextFrame(() => OnAdClosed?.Invoke(this, EventArgs.Empty));
		}
	}

	public class InterstitialAd : FullScreenAd
	{
		public InterstitialAd(string adUnitId) : base("interstitial") { }

		public void LoadAd(AdRequest request) { Load(request); }
	}

	/// <summary>
	/// One shared instance, a new one after a reset.
	/// </summary>
	public class RewardBasedVideoAd : FullScreenAd
	{
		static RewardBasedVideoAd instance;

		static RewardBasedVideoAd() { StandIn.OnReset += () => instance = null; }

		RewardBasedVideoAd() : base("rewarded video") { }

		public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }

		public void LoadAd(AdRequest request, string adUnitId) { Load(request); }
	}

	public class BannerView
	{
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.position = position; }

		public void LoadAd(AdRequest request) { Console.WriteLine("AdMob banner load at " + position + " (" + request + ")"); }
		public void Hide() { Console.WriteLine("AdMob banner hide"); }
		public void Destroy() { Console.WriteLine("AdMob banner destroy"); }
	}
}
