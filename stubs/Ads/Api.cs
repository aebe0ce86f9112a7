// Stand-in for the Google Mobile Ads plugin's API types that the first commit's client interfaces
// name (an ad service).
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdSize { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }
}
