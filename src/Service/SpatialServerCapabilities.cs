using pb.locationIntelligence.Client;
using DriveTimeApi.CapabilitiesModel;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DriveTimeApi.Service
{
    /// <summary>
    /// Spatial server API.
    /// </summary>
    public class SpatialServerCapabilities
    {
        /// <summary>
        /// Initializes a new instance of the SpatialServerCapabilities
        /// API client already configured for use. This proxy instance is not shared 
        /// between threads; use only a single thread for a single instance.
        /// </summary>
        public SpatialServerCapabilities()
        {
            // The configuration and the client point to each other. The back-reference is set
            // after the ExceptionFactory is copied.
            Configuration = new Configuration(new ApiClient());
            ExceptionFactory = Configuration.DefaultExceptionFactory;
            Configuration.ApiClient.Configuration = Configuration;
        }

        /// <summary>
        /// Get the Configuration object.
        /// The Configuration object of the API client in use.
        /// </summary>
        public Configuration Configuration { get; }

        /// <summary>
        /// Factory method that takes method name, HTTP response, binary data,
        /// and returns an Exception (or null for no exception).
        /// </summary>
        public ExceptionFactory ExceptionFactory { get; }
        /// <summary>
        /// Placeholder 0 is host or host:port, and placeholder 1 is a database or dataset name.
        /// These URLs are plain http; CallApi sends a request that carries a basic login over https.
        /// </summary>
        private const string CapabilitiesUrl = "http://{0}/rest/Spatial/erm/v1/capabilities.json";
        private const string DescribeDatabasesUrl = "http://{0}/rest/Spatial/erm/v1/databases/{1}.json";
        private const string DescribeDatasetsUrl = "http://{0}/rest/Spatial/erm/v1/datasets/{1}.json";

        /// <summary>
        /// Gets capabilities.
        /// </summary>
        /// <param name="serverAddress">The spatial server address.</param>
        /// <param name="port">The port of the spatial server.</param>
        /// <returns>Capabilities.</returns>
        public ApiResponse<Capabilities> GetCapabilities(string serverAddress, string port = null)
        {
            if (serverAddress == null)
            {
                throw new ArgumentNullException(nameof(serverAddress));
            }

            // A port is added only when the address has no colon, so "host:8080" stays as it is.
            if (!string.IsNullOrWhiteSpace(port) && !serverAddress.Contains(":"))
            {
                serverAddress = $"{serverAddress}:{port}";
            }

            var result = CallApi(new Uri(string.Format(CapabilitiesUrl, serverAddress)));
            int statusCode = (int)result.StatusCode;
            Capabilities responseData;
            try
            {
                // Any failure while reading the body sets the data to null but still returns the
                // status code and headers. A failed describe call only keeps that name entry.
                responseData = (Capabilities)Configuration.ApiClient.Deserialize(result, typeof(Capabilities));

                if (responseData?.Databases != null)
                {
                    for(int i = 0; i < responseData.Databases.Count; i++)
                    {
                        // Each database entry is read as a name through ToString and replaced with
                        // its full description. If the lookup returns null, the name entry stays.
                        var db = DescribeDatabase(serverAddress, responseData.Databases[i].ToString());
                        if(db != null)
                        {
                            responseData.Databases[i] = db;
                        }
                    }
                }
            }
            catch
            {
                responseData = null;
            }

            return new ApiResponse<Capabilities>(
                statusCode,
                result.Headers.ToDictionary(x1 => x1.Name, x1 => x1.Value.ToString()),
                responseData);
        }

        private Database DescribeDatabase(string serverAddress, string db)
        {
            Database responseData;
            try
            {
                var result = CallApi(new Uri(string.Format(DescribeDatabasesUrl, serverAddress, db)));
                // Only the first database in the reply is used.
                responseData = ((DataBaseRoot)Configuration.ApiClient.Deserialize(result, typeof(DataBaseRoot)))?.Databases?.FirstOrDefault();

                if (responseData?.DataSets != null)
                {
                    for (int i = 0; i < responseData.DataSets.Count; i++)
                    {
                        // Datasets are replaced one by one in the same way. Every dataset costs
                        // one more HTTP request.
                        var ds = DescribeDatasets(serverAddress, responseData.DataSets[i].ToString());
                        if (ds != null)
                        {
                            responseData.DataSets[i] = ds;
                        }
                    }
                }
            }
            catch
            {
                responseData = null;
            }
            return responseData;
        }

        private DataSet DescribeDatasets(string serverAddress, string ds)
        {
            try
            {
                var result = CallApi(new Uri(string.Format(DescribeDatasetsUrl, serverAddress, ds)));
                return ((DataSetRoot)Configuration.ApiClient.Deserialize(result, typeof(DataSetRoot)))?.DataSets?.FirstOrDefault();
            }
            catch
            {
                return null;
            }
        }

        private IRestResponse CallApi(Uri url)
        {
            // CallApi changes the shared RestClient's BaseUrl, so one instance must not run calls
            // on more than one thread at a time.
            // A basic login is never sent over plain http: a request that carries one goes over https.
            var login = !String.IsNullOrEmpty(this.Configuration.Username) && !String.IsNullOrEmpty(this.Configuration.Password);
            Configuration.ApiClient.RestClient.BaseUrl = login ? new UriBuilder(url) { Scheme = Uri.UriSchemeHttps, Port = url.IsDefaultPort ? -1 : url.Port }.Uri : url;
            var path = "";
            var pathParams = new Dictionary<String, String>();
            var queryParams = new Dictionary<String, String>();
            // A copy of DefaultHeader, so the Accept and Authorization entries added below stay
            // local to this call.
            var headerParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            var formParams = new Dictionary<String, String>();
            var fileParams = new Dictionary<String, FileParameter>();

            String[] contentTypes = { "application/json" };
            String contentType = Configuration.ApiClient.SelectHeaderContentType(contentTypes);

            // to determine the Accept header
            String[] accepts = {
                "application/json"
            };
            String accept = Configuration.ApiClient.SelectHeaderAccept(accepts);
            if (accept != null)
                headerParams.Add("Accept", accept);

            pathParams.Add("format", "json");
            // authentication (basic) required
            if (login)
            {
                // Basic login is added only when both user name and password are set. Otherwise
                // the request is sent with no login.
                headerParams["Authorization"] = "Basic " + ApiClient.Base64Encode(this.Configuration.Username + ":" + this.Configuration.Password);
            }

            IRestResponse response = (IRestResponse)Configuration.ApiClient.CallApi(
                path,
                Method.GET,
                queryParams,
                null,
                headerParams,
                formParams,
                fileParams,
                pathParams,
                contentType);

            // The same operation name is reported for every URL, including database and dataset
            // lookups. The describe helpers catch the error thrown here and return null; a failed
            // capabilities request reaches the caller.
            Exception exception = ExceptionFactory?.Invoke("GetCapabilities", response);
            if (exception != null)
            {
                throw exception;
            }

            return response;
        }
    }
}
