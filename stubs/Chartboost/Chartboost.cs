// Stand-in for Chartboost (ChartboostSDK), an ad service not available here: it prints what it was
// asked to do.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		readonly string location;

		CBLocation(string location) { this.location = location; }

		public override string ToString() { return location; }
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location) { Console.WriteLine("Chartboost cacheInterstitial " + location); }
	}
}
