namespace GoogleMobileAds.Api
{
    // Defines the ad position passed to a BannerView constructor.
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    /// <summary>
    /// Only three values; Unknown is first, so it is the default.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
