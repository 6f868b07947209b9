/*
 * Integer bounds of one traffic time bucket. If a key is absent from the JSON, that bound stays at
 * zero.
 */
#region

using Newtonsoft.Json;

#endregion

namespace DriveTimeApi.CapabilitiesModel
{
    public class Peak
    {
        [JsonProperty("lowerBound")]
        public int LowerBound { get; set; }

        [JsonProperty("upperBound")]
        public int UpperBound { get; set; }
    }
}
