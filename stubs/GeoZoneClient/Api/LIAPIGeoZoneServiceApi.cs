// Stand-in for the outside client library that DriveTimeApi calls (see Client/ApiClient.cs).
using System.Collections.Generic;
using pb.locationIntelligence.Client;
using pb.locationIntelligence.Model;
using RestSharp;

namespace pb.locationIntelligence.Api
{
    /// <summary>
    /// The cloud travel boundary service: a GET with the arguments as query parameters and a
    /// bearer token.
    /// </summary>
    public class LIAPIGeoZoneServiceApi : ILIAPIGeoZoneServiceApi
    {
        private static readonly string[] ParameterNames =
        {
            "costs", "point", "address", "costUnit", "db", "country", "maxOffroadDistance", "maxOffroadDistanceUnit",
            "destinationSrs", "majorRoads", "returnHoles", "returnIslands", "simplificationFactor", "bandingStyle",
            "historicTrafficTimeBucket"
        };

        /// <summary>
        /// Initializes a new instance of the LIAPIGeoZoneServiceApi class.
        /// </summary>
        /// <param name="basePath">The service address, such as "https://host/location-intelligence".</param>
        public LIAPIGeoZoneServiceApi(string basePath)
        {
            Configuration = new Configuration(new ApiClient(basePath, null));
            Configuration.ApiClient.Configuration = Configuration;
        }

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        public Configuration Configuration { get; }

        /// <inheritdoc />
        public ApiResponse<TravelBoundaries> GetTravelBoundaryByDistanceWithHttpInfo(string costs, string point, string address, string costUnit, string db, string country, string maxOffroadDistance, string maxOffroadDistanceUnit, string destinationSrs, string majorRoads, string returnHoles, string returnIslands, string simplificationFactor, string bandingStyle, string historicTrafficTimeBucket)
        {
            return GetTravelBoundary("geozone/v1/travelboundary/bydistance", "GetTravelBoundaryByDistance", costs, point, address, costUnit, db, country, maxOffroadDistance, maxOffroadDistanceUnit, destinationSrs, majorRoads, returnHoles, returnIslands, simplificationFactor, bandingStyle, historicTrafficTimeBucket);
        }

        /// <inheritdoc />
        public ApiResponse<TravelBoundaries> GetTravelBoundaryByTimeWithHttpInfo(string costs, string point, string address, string costUnit, string db, string country, string maxOffroadDistance, string maxOffroadDistanceUnit, string destinationSrs, string majorRoads, string returnHoles, string returnIslands, string simplificationFactor, string bandingStyle, string historicTrafficTimeBucket)
        {
            return GetTravelBoundary("geozone/v1/travelboundary/bytime", "GetTravelBoundaryByTime", costs, point, address, costUnit, db, country, maxOffroadDistance, maxOffroadDistanceUnit, destinationSrs, majorRoads, returnHoles, returnIslands, simplificationFactor, bandingStyle, historicTrafficTimeBucket);
        }

        private ApiResponse<TravelBoundaries> GetTravelBoundary(string path, string methodName, params string[] values)
        {
            var queryParams = new Dictionary<string, string>();
            for (var i = 0; i < values.Length; i++)
            {
                if (values[i] != null) queryParams.Add(ParameterNames[i], Configuration.ApiClient.ParameterToString(values[i]));
            }

            var headerParams = new Dictionary<string, string>(Configuration.DefaultHeader)
            {
                ["Accept"] = "application/json",
                ["Authorization"] = "Bearer " + Configuration.AccessToken
            };

            var response = (IRestResponse)Configuration.ApiClient.CallApi(path, Method.GET, queryParams, null, headerParams,
                new Dictionary<string, string>(), new Dictionary<string, FileParameter>(), new Dictionary<string, string>(), null);

            var exception = Configuration.DefaultExceptionFactory(methodName, response);
            if (exception != null) throw exception;

            // Headers are passed as null here, unlike the generated client, which fills them from
            // the response.
            return new ApiResponse<TravelBoundaries>((int)response.StatusCode, null,
                (TravelBoundaries)Configuration.ApiClient.Deserialize(response, typeof(TravelBoundaries)));
        }
    }
}
