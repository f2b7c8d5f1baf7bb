namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the positions that a <see cref="BannerView"/> can be located at on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Banner at the top of the screen.
        /// </summary>
        Top,
        /// <summary>
        /// Banner at the bottom of the screen.
        /// </summary>
        Bottom,
        /// <summary>
        /// Banner in the top left corner.
        /// </summary>
        TopLeft,
        /// <summary>
        /// Banner in the top right corner.
        /// </summary>
        TopRight,
        /// <summary>
        /// Banner in the bottom left corner.
        /// </summary>
        BottomLeft,
        /// <summary>
        /// Banner in the bottom right corner.
        /// </summary>
        BottomRight,
    }
}
