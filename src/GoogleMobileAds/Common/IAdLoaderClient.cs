using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Interface for native ad loader clients.
    public interface IAdLoaderClient
    {
        // Raised when the ad loader fails to load an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Raised when the ad loader loads a native custom template template ad.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Starts loading an ad.
        void LoadAd(AdRequest request);
    }
}
