namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender specified for the AdRequest
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Being first, Unknown is the default value of a Gender.
        /// </summary>
        Unknown,
        Male,
        Female,
    }
}
