using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

public class AdvertisementManager : MonoSingleton<AdvertisementManager>
{
	/// <summary>
	/// Loads and shows an interstitial; _onResult gets true when it closes after showing, false
	/// when it fails to load.
	/// </summary>
	public void RequestAD(Action<bool> _onResult)
	{
		IInterstitialClient client = new LocalInterstitialClient();
		bool bShown = false;

		client.OnAdLoaded += (sender, args) => client.ShowInterstitial();
		client.OnAdOpening += (sender, args) => bShown = true;
		client.OnAdFailedToLoad += (sender, args) =>
		{
			client.DestroyInterstitial();
			_onResult(false);
		};
		client.OnAdClosed += (sender, args) =>
		{
			client.DestroyInterstitial();
			_onResult(bShown);
		};

		client.CreateInterstitialAd(GameDefine.InterstitialAdUnitId);
		client.LoadAd(new AdRequest());
	}
}
