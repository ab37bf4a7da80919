namespace GoogleMobileAds.Api
{
    // Represents the positions at which an ad may appear in an app. Values of this enumeration should
    // be used with BannerView objects.
    //
    // This enumeration and the logic to generate it are defined in the Google Mobile Ads Unity plugin
    // because it is only supported in Unity. We consider this an interim solution; long term we expect
    // to backport this functionality to a future version of the native SDKs.
    public enum AdPosition
    {
        /// <summary>
        /// Members take their values from their order, starting at zero, so inserting one shifts
        /// the value of every later member.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
