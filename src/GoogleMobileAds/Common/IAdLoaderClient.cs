/*
 * LoadAd takes an AdRequest. The outcome arrives as a failure event or a custom native template
 * loaded event.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;

namespace GoogleMobileAds.Common {
    public interface IAdLoaderClient {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
