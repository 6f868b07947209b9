/*
 * Holds a postal and email address read with Newtonsoft.Json. Each property is bound to the
 * camel-case JSON key named in its attribute, so renaming a property leaves the JSON format
 * unchanged.
 */
#region

using Newtonsoft.Json;

#endregion

namespace DriveTimeApi.CapabilitiesModel
{
    public class Address
    {
        [JsonProperty("administrativeArea")]
        public string AdministrativeArea { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("deliveryPoint")]
        public string DeliveryPoint { get; set; }

        [JsonProperty("electronicMailaddress")]
        public string ElectronicMailaddress { get; set; }

        [JsonProperty("postalCode")]
        public string PostalCode { get; set; }
    }
}
