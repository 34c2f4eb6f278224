/*
 * Declares the internal ad loader contract: LoadAd begins a load, and the two events report a
 * failure or a loaded custom template ad.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Begin load ad.
        void LoadAd(AdRequest request);
    }
}
