namespace GoogleMobileAds.Api
{
    // Represents the various possible gender that may be specified in an AdRequest via the
    // Gender parameter.
    public enum Gender
    {
        // Gender is unknown.
        Unknown,

        // Gender is male.
        Male,

        // Gender is female.
        Female
    }
}
