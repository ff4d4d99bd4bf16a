namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Callbacks raised over an ad's lifecycle, from load or failure through open, closing and
    /// close.
    /// </summary>
    internal interface IAdListener
    {
        // Called when an ad is received and loaded.
        void FireAdLoaded();

        // Called when an ad request failed.
        void FireAdFailedToLoad(string message);

        // Called when an ad is opened.
        void FireAdOpened();

        // Called when an ad is about to close.
        void FireAdClosing();

        // Called when an ad is closed.
        void FireAdClosed();

        // Called when an ad leaves the application (e.g., to go to the browser).
        void FireAdLeftApplication();
    }
}
