namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender provided for targeting ad content.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender isn't specified.
        /// </summary>
        Unknown,
        /// <summary>
        /// Male gender.
        /// </summary>
        Male,
        /// <summary>
        /// Female gender.
        /// </summary>
        Female
    }
}
