// Stand-in for the Google Mobile Ads interstitial client (an ad service): loading succeeds unless
// NoFill is set, and showing opens and then closes the ad, printing it. It builds with the game,
// whose first commit holds IInterstitialClient.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	public class LocalInterstitialClient : IInterstitialClient
	{
		/// <summary>
		/// No ad to serve: loading fails.
		/// </summary>
		public static bool NoFill;

		string adUnitId;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication { add { } remove { } }

		public void CreateInterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

		public void LoadAd(AdRequest request)
		{
			loaded = !NoFill;
			if (loaded) OnAdLoaded?.Invoke(this, EventArgs.Empty);
			else OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs());
		}

		public bool IsLoaded() => loaded;

		public void ShowInterstitial()
		{
			if (!loaded) return;
			loaded = false;
			Console.WriteLine("ad: " + adUnitId + " shown");
			OnAdOpening?.Invoke(this, EventArgs.Empty);
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void DestroyInterstitial() => loaded = false;
	}
}
