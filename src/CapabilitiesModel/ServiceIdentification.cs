/*
 * Newtonsoft.Json data classes for reading a service capabilities document, with each JsonProperty
 * attribute binding a property to its JSON key. Capabilities is the root and holds three things:
 * the service title, a list of operations, and the databases. Each operation carries a name plus
 * DCP and HTTP objects that hold GET, POST and DELETE strings. DataBaseRoot and DataSetRoot are
 * separate roots for documents that list only databases or only data sets.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DriveTimeApi.CapabilitiesModel
{
    public class ServiceIdentification
    {
        [JsonProperty("title")]
        public string Title { get; set; }
    }

    public class Http
    {
        [JsonProperty("GET")]
        public string Get { get; set; }

        [JsonProperty("POST")]
        public string Post { get; set; }

        [JsonProperty("DELETE")]
        public string Delete { get; set; }
    }

    public class Dcp
    {
        [JsonProperty("HTTP")]
        public Http Http { get; set; }
    }

    public class OperationsMetadata
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("DCP")]
        public Dcp Dcp { get; set; }
    }

    public class Ext
    {
        [JsonProperty("type")]
        public string Type { get; set; }
    }

    public class DataSet
    {
        [JsonProperty("ext")]
        public Ext Ext { get; set; }
    }

    public class Database
    {
        /// <summary>
        /// Entries stay untyped objects, so they are never bound to DataSet; DataSetRoot is the
        /// typed path.
        /// </summary>
        [JsonProperty("dataSets")]
        public List<object> DataSets { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class DataBaseRoot
    {
        [JsonProperty("databases")]
        public List<Database> Databases { get; set; }
    }

    public class DataSetRoot
    {
        [JsonProperty("dataSets")]
        public List<DataSet> DataSets { get; set; }
    }

    public class Capabilities
    {
        [JsonProperty("serviceIdentification")]
        public ServiceIdentification ServiceIdentification { get; set; }

        [JsonProperty("operationsMetadata")]
        public List<OperationsMetadata> OperationsMetadata { get; set; }

        /// <summary>
        /// Untyped like Database.DataSets, so callers must read these entries through Newtonsoft's
        /// token types.
        /// </summary>
        [JsonProperty("databases")]
        public List<object> Databases { get; set; }
    }
}
