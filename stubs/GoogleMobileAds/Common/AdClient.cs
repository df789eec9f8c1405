// Stand-in for Google's mobile ads plugin and its ad service: no ads are fetched; the client keeps
// the ad's state and writes what a player would see to standard output.
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private string adUnitId;
        private AdSize size;
        private AdPosition position;
        private bool loaded;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
            size = adSize;
            this.position = position;
        }

        public void CreateInterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        // An ad is loaded from its request until it is shown (an interstitial) or destroyed.
        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowBannerView()
        {
            Console.WriteLine("ad banner " + adUnitId + " " + size.Width + "x" + size.Height + " shown at " + position);
        }

        public void HideBannerView()
        {
            Console.WriteLine("ad banner " + adUnitId + " hidden");
        }

        public void DestroyBannerView()
        {
            loaded = false;
        }

        public void ShowInterstitial()
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine("ad interstitial " + adUnitId + " shown");
            }
        }

        public void DestroyInterstitial()
        {
            loaded = false;
        }
    }
}
