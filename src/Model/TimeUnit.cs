namespace DriveTimeApi.Model
{
    /// <summary>
    /// TimeUnit
    /// </summary>
    public enum TimeUnit
    {
        /// <summary>
        /// Enum Millisecond for "millisecond"
        /// </summary>
        [LocalizedDescription("TimeUnit_Millisecond_Text")]
        [ApiInput("millisecond")]
        Millisecond,

        /// <summary>
        /// Enum Second for "second"
        /// </summary>
        [LocalizedDescription("TimeUnit_Second_Text")]
        [ApiInput("second")]
        Second,

        /// <summary>
        /// Enum Minute for "minute"
        /// </summary>
        [LocalizedDescription("TimeUnit_Minute_Text")]
        [ApiInput("minute")]
        Minute,

        /// <summary>
        /// Enum Hour for "hour"
        /// </summary>
        [LocalizedDescription("TimeUnit_Hour_Text")]
        [ApiInput("hour")]
        Hour
    }
}
