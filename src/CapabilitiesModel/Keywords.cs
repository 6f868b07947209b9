/*
 * Keeps keyword entries as untyped objects, so JSON values of any shape deserialize into the list.
 */
#region

using System.Collections.Generic;
using Newtonsoft.Json;

#endregion

namespace DriveTimeApi.CapabilitiesModel
{
    public class Keywords
    {
        [JsonProperty("keyword")]
        public List<object> Keyword { get; set; }
    }
}
