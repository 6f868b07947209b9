namespace DriveTimeApi.Model
{
    /// <summary>
    /// CommuteMode
    /// </summary>
    public enum CommuteMode
    {
        /// <summary>
        /// Enum Driving for "Driving"
        /// </summary>
        Driving,

        /// <summary>
        /// Enum Walking for "Walking"
        /// </summary>
        Walking
    }
}
