using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// CustomTemplate is the only member, so it has the underlying value zero.
    /// </summary>
    public enum NativeAdType
    {
        // Enum for CUSTOM native ads.
        CustomTemplate
    }
}
