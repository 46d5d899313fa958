// Stands in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): an interstitial loads at once and shows once per load (printed).
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { loaded = true; }
		public bool IsLoaded() => loaded;
		public void Show() { if (loaded) Console.WriteLine("[ads] interstitial shown"); loaded = false; }
	}
}
