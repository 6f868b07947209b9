namespace DriveTimeApi.Model
{
    /// <summary>
    /// BandingStyle
    /// </summary>
    public enum BandingStyle
    {
        /// <summary>
        /// Enum Donut for "Donut"
        /// </summary>
        Donut,

        /// <summary>
        /// Enum Encompassing for "Encompassing"
        /// </summary>
        Encompassing
    }
}
