/*
 * Creates the banner ad client; every call returns a new Android implementation wrapping the given
 * listener.
 */
namespace GoogleMobileAds
{
    using GoogleMobileAds.Android;
    using GoogleMobileAds.Common;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    internal class GoogleMobileAdsClientFactory
    {
        internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener)
        {
            return new AndroidBannerClient(listener);
        }
    }
}
