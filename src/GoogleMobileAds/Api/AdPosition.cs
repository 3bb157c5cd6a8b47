namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad position.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Declaration order gives Top the value 0 and the others the following integers.
        /// </summary>
        Top,                    // Ad will be displayed on the top of the screen
        Bottom,                 // Ad will be displayed on the bottom of the screen
        TopLeft,                // Ad will be displayed on the left hand side on the top
        TopRight,               // Ad will be displayed on the right hand side on the top 
        BottomLeft,             // Ad will be displayed on the left hand side on the bottom
        BottomRight,            // Ad will be displayed on the right hand side on the bottom
    }
}
