/*
 * Native express ad contract, shaped like the banner one. A view is created from an ad unit ID and
 * a size, placed by AdPosition or by x and y. It is then loaded, shown, hidden or destroyed.
 * Events report loading, failure, opening, closing and leaving the application.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

namespace GoogleMobileAds.Common {
    public interface INativeExpressAdClient {
        event EventHandler<EventArgs> OnAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
