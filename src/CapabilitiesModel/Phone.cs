/*
 * Voice and fax numbers are kept as plain strings, so any formatting passes through unchanged.
 */
#region

using Newtonsoft.Json;

#endregion

namespace DriveTimeApi.CapabilitiesModel
{
    public class Phone
    {
        [JsonProperty("facsimile")]
        public string Facsimile { get; set; }

        [JsonProperty("voice")]
        public string Voice { get; set; }
    }
}
