namespace GoogleMobileAds.Api
{
/// <summary>
    /// Ad position for banner ads.
    /// </summary>
    public enum AdPosition : int
    {
        /// <summary>
        /// Top, centered position.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Bottom, centered position.
        /// </summary>
        Bottom = 1
    }
        /// <summary>
    /// User's device gender.
    /// </summary>
    public enum Gender : int
    {
        /// <summary>
        /// Unknown user gender.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female = 2,
    }
}
