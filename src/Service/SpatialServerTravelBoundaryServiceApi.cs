using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using RestSharp;
using pb.locationIntelligence.Client;
using pb.locationIntelligence.Model;
using pb.locationIntelligence.Api;

namespace DriveTimeApi.Service
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    partial class SpatialServerTravelBoundaryServiceApi : ILIAPIGeoZoneServiceApi, IApiAccessor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SpatialServerTravelBoundaryServiceApi"/> class
        /// using Configuration object
        /// </summary>
        /// <param name="basePath">Base url path</param>
        /// <param name="db">Database name</param>
        public SpatialServerTravelBoundaryServiceApi(String basePath, String db)
        {
            // Whitespace-only values are rejected as well as null, and both cases throw
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(basePath))
            {
                throw new ArgumentNullException(nameof(basePath));
            }

            if (string.IsNullOrWhiteSpace(db))
            {
                throw new ArgumentNullException(nameof(db));
            }

            BasePath = basePath;
            Database = db;
            // BasePath is a composite format string and db fills its {0} placeholder, so a
            // basePath of "/{0}/travel" with db "usa" gives "/usa/travel". A basePath without {0}
            // is used as is. Any other literal brace must be doubled, or string.Format throws
            // FormatException.
            Configuration = new Configuration(new ApiClient(string.Format(BasePath, db), "https://api.lorrira.com/oauth/token"));
            // Taken once from the configuration. Later calls use whatever delegate this property
            // then holds, and null turns off the conversion of error responses into exceptions.
            ExceptionFactory = Configuration.DefaultExceptionFactory;
            // ApiClient is created before the Configuration that wraps it, so the link back to
            // this Configuration can only be set here, after both exist.
            Configuration.ApiClient.Configuration = Configuration;
        }

        /// <summary>
        /// Gets the base path.
        /// </summary>
        /// <value>The base path.</value>
        public string BasePath { get; }

        /// <summary>
        /// Only used to fill the base path at construction. The per-call db argument is sent
        /// separately as a query parameter and is not defaulted from this value.
        /// </summary>
        public string Database { get; }

        /// <summary>
        /// Replacing this after construction does not refresh ExceptionFactory, which keeps the
        /// delegate read in the constructor.
        /// </summary>
        public Configuration Configuration { get; set; }

        public ExceptionFactory ExceptionFactory { get; set; }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        /// <returns>The base path</returns>
        public string GetBasePath() {
            return string.Format(this.BasePath, this.Database);
        }
        /// <summary>
        /// returns a travel boundary from a point supplied or address given of polylines of equal distance.
        /// </summary>
        /// <exception cref="pb.locationIntelligence.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="costs">Actual epxression is “X1;X2;X3”, Where costs are equal to distance e.g. 2mi;5mi;10mi. Please refer to inputs costUnit and maxOffroadDistanceUnit for distance unit.</param>
        /// <param name="point">A pair of master coordinates in decimal degrees (optional, default to null)</param>
        /// <param name="address">A street address. Geocoded by City, State, PostalCode, Country, or any combination. Default is null. (optional, default to null)</param>
        /// <param name="costUnit">Unit of distance. Default is M (Meter) (optional, default to M)</param>
        /// <param name="db">Name of database containing network. (optional, default to na)</param>
        /// <param name="country">Country of input address. Default is US (optional, default to US)</param>
        /// <param name="maxOffroadDistance">Determine the max offroad distance (optional, default to 0)</param>
        /// <param name="maxOffroadDistanceUnit">Unit of distance. Default is M (Meter) (optional, default to M)</param>
        /// <param name="destinationSrs">OGC coordinate system. (optional, default to NA)</param>
        /// <param name="majorRoads">Determine whether to only use restricted highways. Default is false (optional, default to false)</param>
        /// <param name="returnHoles">Determine whether to return polygon holes. Default is false. (optional, default to false)</param>
        /// <param name="returnIslands">Determine whether to return polygon islands. Default is false (optional, default to false)</param>
        /// <param name="simplificationFactor">The simplification is applied to each output polygon that is generated. Default is 0 (optional, default to 0)</param>
        /// <param name="bandingStyle">The way to create the polygon banding, there is 3 styles - Donut, Stand-alone and Cumulative. Dougnut is default (optional, default to Donut)</param>
        /// <param name="historicTrafficTimeBucket">Historic traffic time bucket period. Default Value is None. [Allowed values: None, AMPeak, PmPeak, OffPeak, Night] (optional, default to None)</param>
        /// <returns>TravelBoundaries</returns>
        public TravelBoundaries GetTravelBoundaryByDistance(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null)
        {
             // Only the deserialized body is returned, and the status code and headers are
             // dropped. A failed call reaches the caller only if ExceptionFactory turns it into an
             // exception.
             ApiResponse<TravelBoundaries> localVarResponse = GetTravelBoundaryByDistanceWithHttpInfo(costs, point, address, costUnit, db, country, maxOffroadDistance, maxOffroadDistanceUnit, destinationSrs, majorRoads, returnHoles, returnIslands, simplificationFactor, bandingStyle, historicTrafficTimeBucket);
             return localVarResponse.Data;
        }

        /// <summary>
        /// returns a travel boundary from a point supplied or address given of polylines of equal distance.
        /// </summary>
        /// <exception cref="pb.locationIntelligence.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="costs">Actual epxression is “X1;X2;X3”, Where costs are equal to distance e.g. 2mi;5mi;10mi. Please refer to inputs costUnit and maxOffroadDistanceUnit for distance unit.</param>
        /// <param name="point">A pair of master coordinates in decimal degrees (optional, default to null)</param>
        /// <param name="address">A street address. Geocoded by City, State, PostalCode, Country, or any combination. Default is null. (optional, default to null)</param>
        /// <param name="costUnit">Unit of distance. Default is M (Meter) (optional, default to M)</param>
        /// <param name="db">Name of database containing network. (optional, default to na)</param>
        /// <param name="country">Country of input address. Default is US (optional, default to US)</param>
        /// <param name="maxOffroadDistance">Determine the max offroad distance (optional, default to 0)</param>
        /// <param name="maxOffroadDistanceUnit">Unit of distance. Default is M (Meter) (optional, default to M)</param>
        /// <param name="destinationSrs">OGC coordinate system. (optional, default to NA)</param>
        /// <param name="majorRoads">Determine whether to only use restricted highways. Default is false (optional, default to false)</param>
        /// <param name="returnHoles">Determine whether to return polygon holes. Default is false. (optional, default to false)</param>
        /// <param name="returnIslands">Determine whether to return polygon islands. Default is false (optional, default to false)</param>
        /// <param name="simplificationFactor">The simplification is applied to each output polygon that is generated. Default is 0 (optional, default to 0)</param>
        /// <param name="bandingStyle">The way to create the polygon banding, there is 3 styles - Donut, Stand-alone and Cumulative. Dougnut is default (optional, default to Donut)</param>
        /// <param name="historicTrafficTimeBucket">Historic traffic time bucket period. Default Value is None. [Allowed values: None, AMPeak, PmPeak, OffPeak, Night] (optional, default to None)</param>
        /// <returns>ApiResponse of TravelBoundaries</returns>
        public ApiResponse<TravelBoundaries> GetTravelBoundaryByDistanceWithHttpInfo(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null)
        {
            // Passing null for both ambient-speed arguments keeps the request body as the empty
            // JSON object "{}".
            return GetTravelBoundaryByDistanceWithHttpInfoEx(costs, point, address, costUnit, db, country, maxOffroadDistance, maxOffroadDistanceUnit, destinationSrs, majorRoads, returnHoles, returnIslands, simplificationFactor, bandingStyle, historicTrafficTimeBucket, null, null);
        }

        /// <summary>
        /// returns a travel boundary from a point supplied or address given of polylines of equal distance.
        /// </summary>
        /// <exception cref="pb.locationIntelligence.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="costs">Actual epxression is “X1;X2;X3”, Where costs are equal to distance e.g. 2mi;5mi;10mi. Please refer to inputs costUnit and maxOffroadDistanceUnit for distance unit.</param>
        /// <param name="point">A pair of master coordinates in decimal degrees (optional, default to null)</param>
        /// <param name="address">A street address. Geocoded by City, State, PostalCode, Country, or any combination. Default is null. (optional, default to null)</param>
        /// <param name="costUnit">Unit of distance. Default is M (Meter) (optional, default to M)</param>
        /// <param name="db">Name of database containing network. (optional, default to na)</param>
        /// <param name="country">Country of input address. Default is US (optional, default to US)</param>
        /// <param name="maxOffroadDistance">Determine the max offroad distance (optional, default to 0)</param>
        /// <param name="maxOffroadDistanceUnit">Unit of distance. Default is M (Meter) (optional, default to M)</param>
        /// <param name="destinationSrs">OGC coordinate system. (optional, default to NA)</param>
        /// <param name="majorRoads">Determine whether to only use restricted highways. Default is false (optional, default to false)</param>
        /// <param name="returnHoles">Determine whether to return polygon holes. Default is false. (optional, default to false)</param>
        /// <param name="returnIslands">Determine whether to return polygon islands. Default is false (optional, default to false)</param>
        /// <param name="simplificationFactor">The simplification is applied to each output polygon that is generated. Default is 0 (optional, default to 0)</param>
        /// <param name="bandingStyle">The way to create the polygon banding, there is 3 styles - Donut, Stand-alone and Cumulative. Dougnut is default (optional, default to Donut)</param>
        /// <param name="historicTrafficTimeBucket">Historic traffic time bucket period. Default Value is None. [Allowed values: None, AMPeak, PmPeak, OffPeak, Night] (optional, default to None)</param>
        /// <param name="defaultAmbientSpeed">Used to specify the default speed in case the street does not have speed limits. (optional, default to 0)</param>
        /// <param name="ambientSpeedUnit">Used in case defaultAmbientSpeed is supplied. Used to specify speed as Mile or KM.  Valid values are Mile and KM. (optional, default to Mile)</param>
        /// <returns>ApiResponse of TravelBoundaries</returns>
        public ApiResponse<TravelBoundaries> GetTravelBoundaryByDistanceWithHttpInfoEx(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null, string defaultAmbientSpeed = null, string ambientSpeedUnit = null)
        {
            // verify the required parameter 'costs' is set
            if (costs == null)
            {
                // Only null is rejected, before anything is built. An empty or malformed costs
                // string is sent as is and left to the server. Distance costs look like
                // "2mi;5mi;10mi".
                throw new ApiException(400, Properties.Resources.ExceptionMessage_NoCosts_Distance);
            }
            // The empty path adds nothing, so the endpoint is fully set by the formatted basePath.
            var localVarPath = "";
            Dictionary<String, String> localVarPathParams = new Dictionary<String, String>();
            Dictionary<String, String> localVarQueryParams = new Dictionary<String, String>();
            // A copy of DefaultHeader, so the Accept and Authorization entries added below stay
            // local to this call.
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> localVarFormParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> localVarFileParams = new Dictionary<String, FileParameter>();
            // The POST always carries a JSON object. It stays "{}" when no ambient-speed option is
            // given.
            object localVarPostBody = "{}";

            // Either option alone is enough to send a body. With defaultAmbientSpeed "45" and
            // ambientSpeedUnit "Mile", the body becomes {"DefaultAmbientSpeed":
            // 45,"AmbientSpeedUnit": "Mile"}.
            if (defaultAmbientSpeed != null || ambientSpeedUnit != null)
            {
                var jsonParts = new List<string>();

                if (defaultAmbientSpeed != null)
                {
                    // The speed is written without quotes, so it must already be a JSON number
                    // such as "45" or "12.5". Any other text makes the body invalid JSON.
                    jsonParts.Add($@"""DefaultAmbientSpeed"": {Configuration.ApiClient.ParameterToString(defaultAmbientSpeed)}");
                }

                if (ambientSpeedUnit != null)
                {
                    // The unit is written as a quoted JSON string. The documented values are Mile
                    // and KM.
                    jsonParts.Add($@"""AmbientSpeedUnit"": ""{Configuration.ApiClient.ParameterToString(ambientSpeedUnit)}""");
                }

                var jsonString = String.Join(",", jsonParts);
                if (!string.IsNullOrWhiteSpace(jsonString))
                {
                    localVarPostBody = "{" + jsonString + "}";
                }
            }

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json"
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/json"
                };
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            // With no selected Accept value the header is left out. Because Add is used,
            // DefaultHeader must not already hold an Accept key, or Dictionary.Add throws
            // ArgumentException.
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // set "format" to json by default
            localVarPathParams.Add("format", "json");

            // Each optional argument becomes a query parameter only when it is non-null, and
            // omitted ones take the server defaults listed above. Neither point nor address is
            // checked, so a call with both null is still sent.
            if (point != null) localVarQueryParams.Add("point", Configuration.ApiClient.ParameterToString(point));

            if (address != null) localVarQueryParams.Add("address", Configuration.ApiClient.ParameterToString(address));

            if (costs != null) localVarQueryParams.Add("costs", Configuration.ApiClient.ParameterToString(costs));

            if (costUnit != null) localVarQueryParams.Add("costUnit", Configuration.ApiClient.ParameterToString(costUnit));

            // Independent of the Database used to build the base path.
            if (db != null) localVarQueryParams.Add("db", Configuration.ApiClient.ParameterToString(db));

            if (country != null) localVarQueryParams.Add("country", Configuration.ApiClient.ParameterToString(country));

            if (maxOffroadDistance != null) localVarQueryParams.Add("maxOffroadDistance", Configuration.ApiClient.ParameterToString(maxOffroadDistance));

            if (maxOffroadDistanceUnit != null) localVarQueryParams.Add("maxOffroadDistanceUnit", Configuration.ApiClient.ParameterToString(maxOffroadDistanceUnit));

            if (destinationSrs != null) localVarQueryParams.Add("destinationSrs", Configuration.ApiClient.ParameterToString(destinationSrs));

            if (majorRoads != null) localVarQueryParams.Add("majorRoads", Configuration.ApiClient.ParameterToString(majorRoads));

            if (returnHoles != null) localVarQueryParams.Add("returnHoles", Configuration.ApiClient.ParameterToString(returnHoles));

            if (returnIslands != null) localVarQueryParams.Add("returnIslands", Configuration.ApiClient.ParameterToString(returnIslands));

            if (simplificationFactor != null) localVarQueryParams.Add("simplificationFactor", Configuration.ApiClient.ParameterToString(simplificationFactor));

            if (bandingStyle != null) localVarQueryParams.Add("bandingStyle", Configuration.ApiClient.ParameterToString(bandingStyle));

            if (historicTrafficTimeBucket != null) localVarQueryParams.Add("historicTrafficTimeBucket", Configuration.ApiClient.ParameterToString(historicTrafficTimeBucket));

            // Basic authentication is added only when both Username and Password are non-empty.
            // The indexer replaces any Authorization value copied from DefaultHeader.
            if (!String.IsNullOrEmpty(Configuration.Username) && !String.IsNullOrEmpty(Configuration.Password))
            {
                // For example, user "a" and password "b" give "Basic YTpi", the Base64 of "a:b".
                localVarHeaderParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // The operation name lets the factory label its error. When the factory is null or
            // returns null, the response is treated as a success and deserialized.
            Exception exception = ExceptionFactory?.Invoke("GetTravelBoundaryByDistance", localVarResponse);
            if (exception != null) throw exception;

            // Header names become dictionary keys, so ToDictionary throws ArgumentException if the
            // response repeats a header name. Values are stored through ToString.
            return new ApiResponse<TravelBoundaries>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (TravelBoundaries)Configuration.ApiClient.Deserialize(localVarResponse, typeof(TravelBoundaries)));

        }

        /// <summary>
        /// returns a travel boundary from a point supplied or address given of polylines of equal costs within the db supplied
        /// </summary>
        /// <exception cref="pb.locationIntelligence.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="costs">Actual epxression is “X1;X2;X3”, Where costs are equal to time e.g. 2;5;10. Please refer to inputs costUnit for distance unit. </param>
        /// <param name="point">A pair of master coordinates in decimal degrees (optional, default to null)</param>
        /// <param name="address">A street address. Geocoded by City, State, PostalCode, Country, or any combination. Default is null. (optional, default to null)</param>
        /// <param name="costUnit">Unit of time. Default is minute. [Allowed values: millisecond, second, minute, hour] (optional, default to minute)</param>
        /// <param name="db">Name of database containing network. (optional, default to na)</param>
        /// <param name="country">Country of input address. Default is US (optional, default to US)</param>
        /// <param name="maxOffroadDistance">Determine the max offroad distance (optional, default to 0)</param>
        /// <param name="maxOffroadDistanceUnit">Unit of distance. Default is mi (Mile) (optional, default to mi)</param>
        /// <param name="destinationSrs">OGC coordinate system. (optional, default to NA)</param>
        /// <param name="majorRoads">Determine whether to only use restricted highways. Default is false (optional, default to false)</param>
        /// <param name="returnHoles">Determine whether to return polygon holes. Default is false. (optional, default to false)</param>
        /// <param name="returnIslands">Determine whether to return polygon islands. Default is false (optional, default to false)</param>
        /// <param name="simplificationFactor">The simplification is applied to each output polygon that is generated. Default is 0 (optional, default to 0)</param>
        /// <param name="bandingStyle">The way to create the polygon banding, there is 3 styles - Donut, Stand-alone and Cumulative. Dougnut is default (optional, default to Donut)</param>
        /// <param name="historicTrafficTimeBucket">Historic traffic time bucket period. Default Value is None. [Allowed values: None, AMPeak, PmPeak, OffPeak, Night] (optional, default to None)</param>
        /// <returns>TravelBoundaries</returns>
        public TravelBoundaries GetTravelBoundaryByTime(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null)
        {
            // Only the deserialized body is returned. Status code and headers are dropped.
            ApiResponse<TravelBoundaries> localVarResponse = GetTravelBoundaryByTimeWithHttpInfo(costs, point, address, costUnit, db, country, maxOffroadDistance, maxOffroadDistanceUnit, destinationSrs, majorRoads, returnHoles, returnIslands, simplificationFactor, bandingStyle, historicTrafficTimeBucket);
            return localVarResponse.Data;
        }

        /// <summary>
        /// returns a travel boundary from a point supplied or address given of polylines of equal costs within the db supplied
        /// </summary>
        /// <exception cref="pb.locationIntelligence.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="costs">Actual epxression is “X1;X2;X3”, Where costs are equal to time e.g. 2;5;10. Please refer to inputs costUnit for distance unit. </param>
        /// <param name="point">A pair of master coordinates in decimal degrees (optional, default to null)</param>
        /// <param name="address">A street address. Geocoded by City, State, PostalCode, Country, or any combination. Default is null. (optional, default to null)</param>
        /// <param name="costUnit">Unit of time. Default is minute. [Allowed values: millisecond, second, minute, hour] (optional, default to minute)</param>
        /// <param name="db">Name of database containing network. (optional, default to na)</param>
        /// <param name="country">Country of input address. Default is US (optional, default to US)</param>
        /// <param name="maxOffroadDistance">Determine the max offroad distance (optional, default to 0)</param>
        /// <param name="maxOffroadDistanceUnit">Unit of distance. Default is mi (Mile) (optional, default to mi)</param>
        /// <param name="destinationSrs">OGC coordinate system. (optional, default to NA)</param>
        /// <param name="majorRoads">Determine whether to only use restricted highways. Default is false (optional, default to false)</param>
        /// <param name="returnHoles">Determine whether to return polygon holes. Default is false. (optional, default to false)</param>
        /// <param name="returnIslands">Determine whether to return polygon islands. Default is false (optional, default to false)</param>
        /// <param name="simplificationFactor">The simplification is applied to each output polygon that is generated. Default is 0 (optional, default to 0)</param>
        /// <param name="bandingStyle">The way to create the polygon banding, there is 3 styles - Donut, Stand-alone and Cumulative. Dougnut is default (optional, default to Donut)</param>
        /// <param name="historicTrafficTimeBucket">Historic traffic time bucket period. Default Value is None. [Allowed values: None, AMPeak, PmPeak, OffPeak, Night] (optional, default to None)</param>
        /// <returns>ApiResponse of TravelBoundaries</returns>
        public ApiResponse<TravelBoundaries> GetTravelBoundaryByTimeWithHttpInfo(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null)
        { 
            // Null ambient-speed arguments keep the request body as "{}".
            return GetTravelBoundaryByTimeWithHttpInfoEx(costs, point, address, costUnit, db, country, maxOffroadDistance, maxOffroadDistanceUnit, destinationSrs, majorRoads, returnHoles, returnIslands, simplificationFactor, bandingStyle, historicTrafficTimeBucket, null, null);      
        }

        /// <summary>
        /// returns a travel boundary from a point supplied or address given of polylines of equal costs within the db supplied
        /// </summary>
        /// <exception cref="pb.locationIntelligence.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="costs">Actual epxression is “X1;X2;X3”, Where costs are equal to time e.g. 2;5;10. Please refer to inputs costUnit for distance unit. </param>
        /// <param name="point">A pair of master coordinates in decimal degrees (optional, default to null)</param>
        /// <param name="address">A street address. Geocoded by City, State, PostalCode, Country, or any combination. Default is null. (optional, default to null)</param>
        /// <param name="costUnit">Unit of time. Default is minute. [Allowed values: millisecond, second, minute, hour] (optional, default to minute)</param>
        /// <param name="db">Name of database containing network. (optional, default to na)</param>
        /// <param name="country">Country of input address. Default is US (optional, default to US)</param>
        /// <param name="maxOffroadDistance">Determine the max offroad distance (optional, default to 0)</param>
        /// <param name="maxOffroadDistanceUnit">Unit of distance. Default is mi (Mile) (optional, default to mi)</param>
        /// <param name="destinationSrs">OGC coordinate system. (optional, default to NA)</param>
        /// <param name="majorRoads">Determine whether to only use restricted highways. Default is false (optional, default to false)</param>
        /// <param name="returnHoles">Determine whether to return polygon holes. Default is false. (optional, default to false)</param>
        /// <param name="returnIslands">Determine whether to return polygon islands. Default is false (optional, default to false)</param>
        /// <param name="simplificationFactor">The simplification is applied to each output polygon that is generated. Default is 0 (optional, default to 0)</param>
        /// <param name="bandingStyle">The way to create the polygon banding, there is 3 styles - Donut, Stand-alone and Cumulative. Dougnut is default (optional, default to Donut)</param>
        /// <param name="historicTrafficTimeBucket">Historic traffic time bucket period. Default Value is None. [Allowed values: None, AMPeak, PmPeak, OffPeak, Night] (optional, default to None)</param>
        /// <param name="defaultAmbientSpeed">Used to specify the default speed in case the street does not have speed limits. (optional, default to 0)</param>
        /// <param name="ambientSpeedUnit">Used in case defaultAmbientSpeed is supplied. Used to specify speed as Mile or KM.  Valid values are Mile and KM. (optional, default to Mile)</param>
        /// <returns>ApiResponse of TravelBoundaries</returns>
        public ApiResponse<TravelBoundaries> GetTravelBoundaryByTimeWithHttpInfoEx(string costs, string point = null, string address = null, string costUnit = null, string db = null, string country = null, string maxOffroadDistance = null, string maxOffroadDistanceUnit = null, string destinationSrs = null, string majorRoads = null, string returnHoles = null, string returnIslands = null, string simplificationFactor = null, string bandingStyle = null, string historicTrafficTimeBucket = null, string defaultAmbientSpeed = null, string ambientSpeedUnit = null)
        {
            // verify the required parameter 'costs' is set
            if (costs == null)
            {
                // Only null is rejected, before any request is built. Time costs look like
                // "2;5;10" and are read in costUnit, which defaults to minute on the server.
                throw new ApiException(400, Properties.Resources.ExceptionMessage_NoCosts_Time);
            }
            var localVarPath = "";
            Dictionary<String, String> localVarPathParams = new Dictionary<String, String>();
            Dictionary<String, String> localVarQueryParams = new Dictionary<String, String>();
            Dictionary<String, String> localVarHeaderParams = new Dictionary<String, String>(Configuration.DefaultHeader);
            Dictionary<String, String> localVarFormParams = new Dictionary<String, String>();
            Dictionary<String, FileParameter> localVarFileParams = new Dictionary<String, FileParameter>();
            // As in the distance variant, the body is "{}" unless an ambient-speed option is
            // given.
            object localVarPostBody = "{}";

            if (defaultAmbientSpeed != null || ambientSpeedUnit != null)
            {
                var jsonParts = new List<string>();

                if (defaultAmbientSpeed != null)
                {
                    // Unquoted, so the speed must already be a JSON number.
                    jsonParts.Add($@"""DefaultAmbientSpeed"": {Configuration.ApiClient.ParameterToString(defaultAmbientSpeed)}");
                }

                if (ambientSpeedUnit != null)
                {
                    jsonParts.Add($@"""AmbientSpeedUnit"": ""{Configuration.ApiClient.ParameterToString(ambientSpeedUnit)}""");
                }

                var jsonString = String.Join(",", jsonParts);
                if (!string.IsNullOrWhiteSpace(jsonString))
                {
                    localVarPostBody = "{" + jsonString + "}";
                }
            }

            // to determine the Content-Type header
            String[] localVarHttpContentTypes = new String[] {
                "application/json"
            };
            String localVarHttpContentType = Configuration.ApiClient.SelectHeaderContentType(localVarHttpContentTypes);

            // to determine the Accept header
            String[] localVarHttpHeaderAccepts = new String[] {
                    "application/json"
                };
            // Added with Add below, so DefaultHeader must not already hold an Accept key.
            String localVarHttpHeaderAccept = Configuration.ApiClient.SelectHeaderAccept(localVarHttpHeaderAccepts);
            if (localVarHttpHeaderAccept != null)
                localVarHeaderParams.Add("Accept", localVarHttpHeaderAccept);

            // set "format" to json by default
            localVarPathParams.Add("format", "json");

            // Non-null arguments only. Omitted ones take the server defaults, and a call with
            // neither point nor address is still sent.
            if (point != null) localVarQueryParams.Add("point", Configuration.ApiClient.ParameterToString(point));

            if (address != null) localVarQueryParams.Add("address", Configuration.ApiClient.ParameterToString(address));

            if (costs != null) localVarQueryParams.Add("costs", Configuration.ApiClient.ParameterToString(costs));

            // For time requests costUnit is a time unit (millisecond, second, minute, hour), while
            // maxOffroadDistanceUnit stays a distance unit.
            if (costUnit != null) localVarQueryParams.Add("costUnit", Configuration.ApiClient.ParameterToString(costUnit));

            if (db != null) localVarQueryParams.Add("db", Configuration.ApiClient.ParameterToString(db));

            if (country != null) localVarQueryParams.Add("country", Configuration.ApiClient.ParameterToString(country));

            if (maxOffroadDistance != null) localVarQueryParams.Add("maxOffroadDistance", Configuration.ApiClient.ParameterToString(maxOffroadDistance));

            if (maxOffroadDistanceUnit != null) localVarQueryParams.Add("maxOffroadDistanceUnit", Configuration.ApiClient.ParameterToString(maxOffroadDistanceUnit));

            if (destinationSrs != null) localVarQueryParams.Add("destinationSrs", Configuration.ApiClient.ParameterToString(destinationSrs));

            if (majorRoads != null) localVarQueryParams.Add("majorRoads", Configuration.ApiClient.ParameterToString(majorRoads));

            if (returnHoles != null) localVarQueryParams.Add("returnHoles", Configuration.ApiClient.ParameterToString(returnHoles));

            if (returnIslands != null) localVarQueryParams.Add("returnIslands", Configuration.ApiClient.ParameterToString(returnIslands));

            if (simplificationFactor != null) localVarQueryParams.Add("simplificationFactor", Configuration.ApiClient.ParameterToString(simplificationFactor));

            if (bandingStyle != null) localVarQueryParams.Add("bandingStyle", Configuration.ApiClient.ParameterToString(bandingStyle));

            if (historicTrafficTimeBucket != null) localVarQueryParams.Add("historicTrafficTimeBucket", Configuration.ApiClient.ParameterToString(historicTrafficTimeBucket));

            // Sent only when both credentials are non-empty. This overrides any Authorization
            // value taken from DefaultHeader.
            if (!String.IsNullOrEmpty(Configuration.Username) && !String.IsNullOrEmpty(Configuration.Password))
            {
                localVarHeaderParams["Authorization"] = "Basic " + ApiClient.Base64Encode(Configuration.Username + ":" + Configuration.Password);
            }

            // make the HTTP request
            IRestResponse localVarResponse = (IRestResponse)Configuration.ApiClient.CallApi(localVarPath,
                Method.POST, localVarQueryParams, localVarPostBody, localVarHeaderParams, localVarFormParams, localVarFileParams,
                localVarPathParams, localVarHttpContentType);

            int localVarStatusCode = (int)localVarResponse.StatusCode;

            // The operation name differs from the distance variant, so errors from the two
            // requests can be told apart.
            Exception exception = ExceptionFactory?.Invoke("GetTravelBoundaryByTime", localVarResponse);
            if (exception != null) throw exception;

            // ToDictionary throws ArgumentException if the response repeats a header name.
            return new ApiResponse<TravelBoundaries>(localVarStatusCode,
                localVarResponse.Headers.ToDictionary(x => x.Name, x => x.Value.ToString()),
                (TravelBoundaries)Configuration.ApiClient.Deserialize(localVarResponse, typeof(TravelBoundaries)));
        }
    }
}
