// Stand-in for the mobile ads package (GoogleMobileAds.Api): the three types that the fragment
// src/GoogleMobileAds/Api/GoogleMobileAdsTypes.cs names and does not hold. Ad services are not rebuilt.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}
