// Stand-in for the Google Mobile Ads SDK, an ad service that can't be reached here:
// an interstitial loads at once, and showing it prints one line.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd (AdRequest request) { loaded = true; }

		public bool IsLoaded () => loaded;

		public void Show ()
		{
			loaded = false;
			Console.WriteLine ("Interstitial ad shown: " + adUnitId);
		}
	}
}

namespace GoogleMobileAds.Api.Mediation.Vungle
{
	// Only here so that the scripts' using of this namespace compiles.
	public static class VungleMediation { }
}
