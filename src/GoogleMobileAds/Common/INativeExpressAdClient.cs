using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform client for native express ads. LoadAd returns nothing, so the outcome arrives only
    /// through OnAdLoaded or OnAdFailedToLoad. The view must be created before it is shown, hidden
    /// or destroyed.
    /// </summary>
    internal interface INativeExpressAdClient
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

        // Creates the native express ad container and loads the specified ad.
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads the ad.
        void LoadAd(AdRequest request);

        // Shows the ad.
        void ShowNativeExpressAdView();

        // Hides the ad.
        void HideNativeExpressAdView();

        // Destroys the native express ad container.
        void DestroyNativeExpressAdView();
    }
}
