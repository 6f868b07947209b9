/*
 * Groups an Address, a Phone and two free-text strings into one contact record, with the nested
 * objects filled from the JSON keys given in the attributes.
 */
#region

using Newtonsoft.Json;

#endregion

namespace DriveTimeApi.CapabilitiesModel
{
    public class ContactInfo
    {
        [JsonProperty("address")]
        public Address Address { get; set; }

        [JsonProperty("contactInstructions")]
        public string ContactInstructions { get; set; }

        [JsonProperty("hoursOfservice")]
        public string HoursOfservice { get; set; }

        [JsonProperty("phone")]
        public Phone Phone { get; set; }
    }
}
