namespace GoogleMobileAds.Common
{
    // Interface for IMobileAdsClient.
    public interface IMobileAdsClient
    {
        // Initializes MobileAds.
        void Initialize(string appId);

        // Sets the volume level of all Google ads within the app.
        void SetApplicationVolume(float volume);

        // Indicates whether all Google ads within the app should emit sound.
        void SetApplicationMuted(bool muted);

        // Sets whether the app should pause on background.
        void SetiOSAppPauseOnBackground(bool pause);
    }
}
