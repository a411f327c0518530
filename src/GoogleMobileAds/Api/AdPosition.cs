namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The availabe positions where a banner ad is displayed within the application.
    /// </summary>
    public enum AdPosition
    {
        Top,
        /// <summary>
        /// Welcome places its banner at Bottom.
        /// </summary>
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}
