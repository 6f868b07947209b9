/*
 * A link to the provider's site, holding the target in href and a type string alongside it.
 */
#region

using Newtonsoft.Json;

#endregion

namespace DriveTimeApi.CapabilitiesModel
{
    public class ProviderSite
    {
        [JsonProperty("href")]
        public string Href { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }
    }
}
