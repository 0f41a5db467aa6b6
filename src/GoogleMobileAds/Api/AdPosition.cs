namespace GoogleMobileAds.Api
{
    // Specifies where to position an ad banner.
    public enum AdPosition
    {
        /// <summary>
        /// Banner anchor positions on screen.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center,
    }
}
