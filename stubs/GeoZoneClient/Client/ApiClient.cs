// Stand-in for the outside client library that DriveTimeApi calls: written from its callers in
// src/, with only the members they use. RestSharp sends the requests and Newtonsoft.Json reads
// the answers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using RestSharp;

namespace pb.locationIntelligence.Client
{
    /// <summary>
    /// Sends the requests that the API classes build and reads their JSON answers.
    /// </summary>
    public class ApiClient
    {
        /// <summary>
        /// Initializes a new instance of the ApiClient class with no address; the caller sets
        /// RestClient.BaseUrl before each call.
        /// </summary>
        public ApiClient()
        {
            RestClient = new RestClient();
        }

        /// <summary>
        /// Initializes a new instance of the ApiClient class for one address.
        /// </summary>
        /// <param name="basePath">The address that each request path is added to.</param>
        /// <param name="tokenUrl">The token service address; this replacement asks it for nothing.</param>
        public ApiClient(string basePath, string tokenUrl)
        {
            RestClient = new RestClient(basePath);
        }

        /// <summary>
        /// Gets or sets the configuration that holds this client.
        /// </summary>
        public Configuration Configuration { get; set; }

        /// <summary>
        /// Gets the RestSharp client that sends the requests.
        /// </summary>
        public RestClient RestClient { get; }

        /// <summary>
        /// Sends one request and returns its IRestResponse. Query parameters stay in the URL for
        /// every method, the post body is sent with the given content type.
        /// </summary>
        public object CallApi(string path, Method method, Dictionary<string, string> queryParams, object postBody,
            Dictionary<string, string> headerParams, Dictionary<string, string> formParams,
            Dictionary<string, FileParameter> fileParams, Dictionary<string, string> pathParams, string contentType)
        {
            var request = new RestRequest(path, method);
            foreach (var param in pathParams) request.AddUrlSegment(param.Key, param.Value);
            foreach (var param in headerParams) request.AddHeader(param.Key, param.Value);
            foreach (var param in queryParams) request.AddQueryParameter(param.Key, param.Value);
            foreach (var param in formParams) request.AddParameter(param.Key, param.Value);
            foreach (var param in fileParams) request.Files.Add(param.Value);
            if (postBody != null) request.AddParameter(contentType, postBody, ParameterType.RequestBody);
            return RestClient.Execute(request);
        }

        /// <summary>
        /// Reads the JSON body of a response as the given type.
        /// </summary>
        public object Deserialize(IRestResponse response, Type type)
        {
            return JsonConvert.DeserializeObject(response.Content, type);
        }

        /// <summary>
        /// Writes a parameter value in the invariant culture.
        /// </summary>
        public string ParameterToString(object obj)
        {
            return Convert.ToString(obj, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Picks JSON when it is offered, else the first content type.
        /// </summary>
        public string SelectHeaderContentType(string[] contentTypes)
        {
            return contentTypes.Contains("application/json") ? "application/json" : contentTypes.FirstOrDefault();
        }

        /// <summary>
        /// Picks JSON when it is accepted, else every accepted type; null when there is none.
        /// </summary>
        public string SelectHeaderAccept(string[] accepts)
        {
            if (accepts.Contains("application/json")) return "application/json";
            return accepts.Length == 0 ? null : string.Join(",", accepts);
        }

        /// <summary>
        /// Encodes a text as Base64 of its UTF-8 bytes.
        /// </summary>
        public static string Base64Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }
}
