namespace DriveTimeApi.Model
{
    /// <summary>
    /// HistoricTrafficTimeBucketOption
    /// </summary>
    public enum HistoricTrafficTimeBucketOption
    {
        /// <summary>
        /// Enum None for "None"
        /// </summary>
        [LocalizedDescription("HistoricTrafficTimeBucketOption_None_Text", "HistoricTrafficTimeBucketOption_None_ToolTip")]
        None,

        /// <summary>
        /// Enum AMPeak for "AMPeak"
        /// </summary>
        [LocalizedDescription("HistoricTrafficTimeBucketOption_AMPeak_Text", "HistoricTrafficTimeBucketOption_AMPeak_ToolTip")]
        AMPeak,

        /// <summary>
        /// Enum PMPeak for "PMPeak"
        /// </summary>
        [LocalizedDescription("HistoricTrafficTimeBucketOption_PMPeak_Text", "HistoricTrafficTimeBucketOption_PMPeak_ToolTip")]
        PMPeak,

        /// <summary>
        /// Enum OffPeak for "OffPeak"
        /// </summary>
        [LocalizedDescription("HistoricTrafficTimeBucketOption_OffPeak_Text", "HistoricTrafficTimeBucketOption_OffPeak_ToolTip")]
        OffPeak,

        /// <summary>
        /// Enum Night for "Night"
        /// </summary>
        [LocalizedDescription("HistoricTrafficTimeBucketOption_Night_Text", "HistoricTrafficTimeBucketOption_Night_ToolTip")]
        Night
    }
}
