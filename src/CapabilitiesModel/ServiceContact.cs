/*
 * Describes a contact person for the service: name, position and role as strings, plus a nested
 * ContactInfo that carries the address and phone details.
 */
#region

using Newtonsoft.Json;

#endregion

namespace DriveTimeApi.CapabilitiesModel
{
    public class ServiceContact
    {
        [JsonProperty("contactInfo")]
        public ContactInfo ContactInfo { get; set; }

        [JsonProperty("individualName")]
        public string IndividualName { get; set; }

        [JsonProperty("positionName")]
        public string PositionName { get; set; }

        [JsonProperty("role")]
        public string Role { get; set; }
    }
}
