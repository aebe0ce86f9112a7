/*
 * Banner ad contract. The view is created from an ad unit ID and a size, and placed either by
 * AdPosition or by x and y coordinates. After that it is loaded, shown, hidden or destroyed.
 * Events report loading, failure, opening, closing and leaving the application.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

namespace GoogleMobileAds.Common {
    public interface IBannerClient {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }
}
