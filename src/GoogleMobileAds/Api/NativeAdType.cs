/*
 * Native ad kinds. CustomTemplate, value 0, is the only member.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
    public enum NativeAdType {
        CustomTemplate,
    }
}
