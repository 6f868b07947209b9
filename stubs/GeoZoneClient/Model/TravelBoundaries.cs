// Stand-in for the outside client library that DriveTimeApi calls (see Client/ApiClient.cs).
using System.Collections.Generic;
using Newtonsoft.Json;

namespace pb.locationIntelligence.Model
{
    /// <summary>
    /// The answer to a travel boundary request.
    /// </summary>
    public class TravelBoundaries
    {
        /// <summary>
        /// Gets or sets the travel boundary.
        /// </summary>
        [JsonProperty("travelBoundary")]
        public TravelBoundary TravelBoundary { get; set; }
    }

    /// <summary>
    /// A travel boundary: one area for each requested cost.
    /// </summary>
    public class TravelBoundary
    {
        /// <summary>
        /// Gets or sets the costs.
        /// </summary>
        [JsonProperty("costs")]
        public Costs Costs { get; set; }
    }

    /// <summary>
    /// The costs of a travel boundary.
    /// </summary>
    public class Costs : List<Cost>
    {
    }

    /// <summary>
    /// One requested cost and the area reachable within it.
    /// </summary>
    public class Cost
    {
        /// <summary>
        /// Gets or sets the cost; null when the service gives none.
        /// </summary>
        [JsonProperty("cost")]
        public double? _Cost { get; set; }

        /// <summary>
        /// Gets or sets the unit of the cost.
        /// </summary>
        [JsonProperty("costUnit")]
        public string CostUnit { get; set; }

        /// <summary>
        /// Gets or sets the area.
        /// </summary>
        [JsonProperty("geometry")]
        public Geometry Geometry { get; set; }
    }

    /// <summary>
    /// A MultiPolygon: polygons of rings of [x, y] positions.
    /// </summary>
    public class Geometry
    {
        /// <summary>
        /// Gets or sets the geometry type.
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the coordinates.
        /// </summary>
        [JsonProperty("coordinates")]
        public List<List<List<List<double>>>> Coordinates { get; set; }
    }
}
