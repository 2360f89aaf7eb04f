// Stands in for the Google Mobile Ads plugin's platform client and its ad network, which can't be
// had here: it prints what it is asked, loads every ad at once, and reports a shown interstitial as
// opened and then closed.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private readonly IAdListener listener;
        private string ad;
        private bool loaded;

        public AdClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            ad = "banner " + adUnitId;
            Say("created at " + position + ", " + adSize);
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            ad = "interstitial " + adUnitId;
            Say("created");
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Say("loaded for keywords " + string.Join(",", request.Keywords));
            listener.FireAdLoaded();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowBannerView() { Say("shown"); }
        public void HideBannerView() { Say("hidden"); }
        public void DestroyBannerView() { Say("destroyed"); }

        public void ShowInterstitial()
        {
            loaded = false;
            Say("shown");
            listener.FireAdOpened();
            listener.FireAdClosed();
        }

        public void DestroyInterstitial()
        {
            loaded = false;
            Say("destroyed");
        }

        private void Say(string what)
        {
            Console.WriteLine("Ads: " + ad + " " + what);
        }
    }
}
