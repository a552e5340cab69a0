// A plain stand-in for the Google Mobile Ads plug-in: a request loads a blank ad; showing it prints.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder { public AdRequest Build() => new(); }
	}

	public class InterstitialAd(string adUnitId)
	{
		bool loaded;
		public void LoadAd(AdRequest request) => loaded = true;
		public bool IsLoaded() => loaded;
		public void Show()
		{
			Console.WriteLine("interstitial shown: " + adUnitId);
			loaded = false;
		}
	}
}
