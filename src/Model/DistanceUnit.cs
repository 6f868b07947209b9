namespace DriveTimeApi.Model
{
    /// <summary>
    /// DistanceUnit
    /// </summary>
    public enum DistanceUnit
    {
        /// <summary>
        /// Enum Meter for "m"
        /// </summary>
        [LocalizedDescription("DistanceUnit_Meter_Text")]
        [ApiInput("m")]
        Meter,

        /// <summary>
        /// Enum Kilometer for "km"
        /// </summary>
        [LocalizedDescription("DistanceUnit_Kilometer_Text")]
        [ApiInput("km")]
        Kilometer,

        /// <summary>
        /// Enum Mile for "mi"
        /// </summary>
        [LocalizedDescription("DistanceUnit_Mile_Text")]
        [ApiInput("mi")]
        Mile,

        /// <summary>
        /// Enum Foot for "ft"
        /// </summary>
        [LocalizedDescription("DistanceUnit_Foot_Text")]
        [ApiInput("ft")]
        Foot,

        /// <summary>
        /// Enum Yard for "yd"
        /// </summary>
        [LocalizedDescription("DistanceUnit_Yard_Text")]
        [ApiInput("yd")]
        Yard
    }
}
