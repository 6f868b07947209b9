namespace DriveTimeApi.Model
{
    /// <summary>
    /// SpeedUnit
    /// </summary>
    public enum SpeedUnit
    {
        /// <summary>
        /// Enum MilesPerHour for "MPH"
        /// </summary>
        [LocalizedDescription("SpeedUnit_MilesPerHour_Text", "SpeedUnit_MilesPerHour_ToolTip")]
        [ApiInput("MPH")]
        MilesPerHour,

        /// <summary>
        /// Enum KilometersPerHour for "KPH"
        /// </summary>
        [LocalizedDescription("SpeedUnit_KilometersPerHour_Text", "SpeedUnit_KilometersPerHour_ToolTip")]
        [ApiInput("KPH")]
        KilometersPerHour,

        /// <summary>
        /// Enum MetersPerSecond for "MTPS"
        /// </summary>
        [LocalizedDescription("SpeedUnit_MetersPerSecond_Text", "SpeedUnit_MetersPerSecond_ToolTip")]
        [ApiInput("MTPS")]
        MetersPerSecond,

        /// <summary>
        /// Enum MetersPerMinute for "MTPM"
        /// </summary>
        [LocalizedDescription("SpeedUnit_MetersPerMinute_Text", "SpeedUnit_MetersPerMinute_ToolTip")]
        [ApiInput("MTPM")]
        MetersPerMinute
    }
}
