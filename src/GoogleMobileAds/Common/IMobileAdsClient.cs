/*
 * Initializes the mobile ads client with an app ID string.
 */
using UnityEngine;

namespace GoogleMobileAds.Common {
    public interface IMobileAdsClient {
        void Initialize(string appId);
    }
}
