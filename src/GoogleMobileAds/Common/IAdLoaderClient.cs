using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// Interface for native ad loader.
    public interface IAdLoaderClient
    {
        /// Gets or sets the delegate that is called when native custom template ad is received.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// Gets or sets the delegate that is called when an AdLoader fails to load an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// Loads a new custom native template ad.
        void LoadAd(AdRequest request);
    }
}
