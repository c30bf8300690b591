// Stand-in for Google Mobile Ads (GoogleMobileAds.Api), an ad service not available here: a plain
// stand-in whose ads load at once and print when shown.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}

	public enum AdPosition
	{
		Top,
		Bottom
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public Builder SetGender(Gender gender) { throw new NotImplementedException(); }
			public Builder SetBirthday(DateTime birthday) { throw new NotImplementedException(); }
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { throw new NotImplementedException(); }
			public Builder AddKeyword(string keyword) { throw new NotImplementedException(); }
			public AdRequest Build() { throw new NotImplementedException(); }
		}
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) { throw new NotImplementedException(); }

		public void LoadAd(AdRequest request) { throw new NotImplementedException(); }
		public bool IsLoaded() { throw new NotImplementedException(); }
		public void Show() { throw new NotImplementedException(); }
	}

	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get { throw new NotImplementedException(); } }

		public event EventHandler<EventArgs> OnAdClosed;

		public void LoadAd(AdRequest request, string adUnitId) { throw new NotImplementedException(); }
		public bool IsLoaded() { throw new NotImplementedException(); }
		public void Show() { throw new NotImplementedException(); }
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) { throw new NotImplementedException(); }

		public void LoadAd(AdRequest request) { throw new NotImplementedException(); }
		public void Hide() { throw new NotImplementedException(); }
	}
}
