namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positions at which a banner can appear on a screen.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
    }
}
