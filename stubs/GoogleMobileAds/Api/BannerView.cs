// Stands in for the Google Mobile Ads plugin, which can't be had here: the banner wrapper, handing
// each call to its client.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class BannerView : AdListener
    {
        private readonly IGoogleMobileAdsBannerClient client;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            client = new AdClient(this);
            client.CreateBannerView(adUnitId, adSize, position);
        }

        public void LoadAd(AdRequest request) { client.LoadAd(request); }
        public void Show() { client.ShowBannerView(); }
        public void Hide() { client.HideBannerView(); }
        public void Destroy() { client.DestroyBannerView(); }
    }
}
