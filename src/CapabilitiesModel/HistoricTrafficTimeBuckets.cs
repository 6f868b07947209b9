/*
 * Names four time-of-day buckets, each a Peak holding an integer lower and upper bound, read from
 * the amPeak, pmPeak, offPeak and nightTime keys.
 */
#region

using Newtonsoft.Json;

#endregion

namespace DriveTimeApi.CapabilitiesModel
{
    public class HistoricTrafficTimeBuckets
    {
        [JsonProperty("amPeak")]
        public Peak AmPeak { get; set; }

        [JsonProperty("nightTime")]
        public Peak NightTime { get; set; }

        [JsonProperty("offPeak")]
        public Peak OffPeak { get; set; }

        [JsonProperty("pmPeak")]
        public Peak PmPeak { get; set; }
    }
}
