/*
 * Interstitial ad contract. It is created with an ad unit ID and then loaded. IsLoaded reports
 * whether ShowInterstitial has an ad ready, and DestroyInterstitial releases it. Events cover
 * loading, failure, opening, closing and leaving the application.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

namespace GoogleMobileAds.Common {
    public interface IInterstitialClient {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
