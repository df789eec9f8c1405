namespace GoogleMobileAds.Common
{
    // This interface provides methods for creating a banner ad. The interface is for internal use
    // only and must not be directly used by the source code of Unity projects.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner view.
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
                              GoogleMobileAds.Api.AdPosition position);

        // Requests an ad for the banner view.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        // Shows the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view off the screen.
        void HideBannerView();

        // Destroys a banner view.
        void DestroyBannerView();
    }
}
