// Stand-in for the Google Mobile Ads Unity plugin: the client types that GoogleMobileAdsClientFactory
// uses. It keeps the listener and shows no ad: ads are not rebuilt.
namespace GoogleMobileAds.Common
{
    public interface IAdListener
    {
    }

    public interface IGoogleMobileAdsBannerClient
    {
    }
}

namespace GoogleMobileAds.Android
{
    using GoogleMobileAds.Common;

    public class AndroidBannerClient : IGoogleMobileAdsBannerClient
    {
        public IAdListener listener;

        public AndroidBannerClient(IAdListener listener)
        {
            this.listener = listener;
        }
    }
}
