// Stand-in for the outside client library that DriveTimeApi calls (see Client/ApiClient.cs).
using pb.locationIntelligence.Client;
using pb.locationIntelligence.Model;

namespace pb.locationIntelligence.Api
{
    /// <summary>
    /// A travel boundary service, by distance or by time.
    /// </summary>
    public interface ILIAPIGeoZoneServiceApi : IApiAccessor
    {
        /// <summary>
        /// Gets the area reachable from a point within each distance.
        /// </summary>
        ApiResponse<TravelBoundaries> GetTravelBoundaryByDistanceWithHttpInfo(string costs, string point, string address, string costUnit, string db, string country, string maxOffroadDistance, string maxOffroadDistanceUnit, string destinationSrs, string majorRoads, string returnHoles, string returnIslands, string simplificationFactor, string bandingStyle, string historicTrafficTimeBucket);

        /// <summary>
        /// Gets the area reachable from a point within each time.
        /// </summary>
        ApiResponse<TravelBoundaries> GetTravelBoundaryByTimeWithHttpInfo(string costs, string point, string address, string costUnit, string db, string country, string maxOffroadDistance, string maxOffroadDistanceUnit, string destinationSrs, string majorRoads, string returnHoles, string returnIslands, string simplificationFactor, string bandingStyle, string historicTrafficTimeBucket);
    }
}
