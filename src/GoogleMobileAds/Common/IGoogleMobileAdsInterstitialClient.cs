namespace GoogleMobileAds.Common
{
    // This interface provides methods for creating and displaying an interstitial ad. The interface
    // is for internal use only and must not be directly used by the source code of Unity projects.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an interstitial ad.
        void CreateInterstitialAd(string adUnitId);

        // Loads an interstitial ad for the specific ad unit.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        // Determines if the interstitial ad has loaded.
        bool IsLoaded();

        // Shows the interstitial ad on the game UI.
        void ShowInterstitial();

        // Destroys the interstitial ad.
        void DestroyInterstitial();
    }
}
