namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The users gender for Ad targeting purposes.
    /// </summary>
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
