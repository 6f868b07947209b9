/*
 * Describes the service provider with a name string, a ProviderSite link and a ServiceContact,
 * each nested object filled from its matching JSON key.
 */
#region

using Newtonsoft.Json;

#endregion

namespace DriveTimeApi.CapabilitiesModel
{
    public class ServiceProvider
    {
        [JsonProperty("providerName")]
        public string ProviderName { get; set; }

        [JsonProperty("providerSite")]
        public ProviderSite ProviderSite { get; set; }

        [JsonProperty("serviceContact")]
        public ServiceContact ServiceContact { get; set; }
    }
}
