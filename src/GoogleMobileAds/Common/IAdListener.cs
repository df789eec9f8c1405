namespace GoogleMobileAds.Common
{
    // An interface to bind native banner and interstitial ad events to callbacks on the ad.
    // The interface is only meant for internal use and must not be used directly in
    // Unity projects.
    internal interface IAdListener
    {
        // This method is invoked when an ad has been successfully loaded.
        void FireAdLoaded();

        // This method is invoked when an ad has failed to load.
        //
        // message: AdRequestManager defined error message.
        void FireAdFailedToLoad(string message);

        // This method is invoked when an ad opens an overlay that covers the screen.
        void FireAdOpened();

        // This method is invoked when an ad is about to close.
        void FireAdClosing();

        // This method is invoked when an ad is closed, and control is returned to the application.
        void FireAdClosed();

        // This method is invoked when an ad action will take the user out of the application.
        void FireAdLeftApplication();
    }
}
