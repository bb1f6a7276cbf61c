namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Handles calling events on the ad module's event handlers.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Each Fire method raises the matching event on the ad module's handlers.
        /// </summary>
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
