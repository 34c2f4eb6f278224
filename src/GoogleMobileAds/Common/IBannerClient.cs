using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform banner client. LoadAd returns nothing, so the outcome arrives only through
    /// OnAdLoaded or OnAdFailedToLoad. CreateBannerView must run before show, hide or destroy.
    /// </summary>
    internal interface IBannerClient
    {
        // Ad event fired when the ad is received.
        event EventHandler<EventArgs> OnAdLoaded;

        // Ad event fired when the ad failed to receive.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Ad event fired when the ad is opened.
        event EventHandler<EventArgs> OnAdOpening;

        // Ad event fired when the ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Ad event fired when the ad click caused the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Creates the banner view and loads the specified ad.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads the ad.
        void LoadAd(AdRequest request);

        // Shows the ad.
        void ShowBannerView();

        // Hides the ad.
        void HideBannerView();

        // Destroys the banner view.
        void DestroyBannerView();
    }
}
