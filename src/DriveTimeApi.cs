using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace DriveTimeApi
{
    /// <summary>
    /// Drive time API parameter.
    /// </summary>
    public abstract class DriveTimeApiParamBase
    {
        /// <summary>
        /// Initializes a new instance of the DriveTimeApiParamBase class.
        /// </summary>
        protected DriveTimeApiParamBase()
        {
            // Cost is get-only and created here, so callers fill it in place; TravelDistance and
            // TravelTime in the subclasses return this same list.
            Cost = new List<double>();
            Styles = new List<object>();

            // Default values
            CommuteMode = Model.CommuteMode.Driving;
            // These defaults are what a request sends when the caller sets nothing; changing one
            // changes every request that relies on it.
            SimplificationFactor = 0.5;
            BandingStyle = Model.BandingStyle.Donut;
            HistoricTrafficTimeBucketOption = Model.HistoricTrafficTimeBucketOption.None;
            MaxOffroadDistanceUnit = Model.DistanceUnit.Mile;
            // MaxOffroadDistance may be set to NaN to leave it out of the request;
            // GetTravelBoundary then also leaves out its unit and the ambient speed.
            MaxOffroadDistance = 0.1;
            // Set DefaultAmbientSpeed to NaN to leave it and its unit out. It is also left out
            // whenever MaxOffroadDistance is NaN.
            DefaultAmbientSpeed = 15.0;
            AmbientSpeedUnit = Model.SpeedUnit.MilesPerHour;
            // This string is sent as the output coordinate system and also appended to every input
            // point as its third field, so the point's X and Y must be given in this system.
            DestinationSrs = "epsg:4326";
            MajorRoads = false;
        }

        #region Properties

        /// <summary>
        /// Gets cost (Distance or Time).
        /// </summary>
        public List<double> Cost { get; }

        /// <summary>
        /// Gets or sets styles.
        /// </summary>
        public IList<object> Styles { get; set; }

        /// <summary>
        /// Gets the number of cost (Distance or Time).
        /// </summary>
        public int Count => Cost.Count;

        #endregion Properties

        #region Optional Parameters

        /// <summary>
        /// Gets or sets the method for calculating commute times.
        /// </summary>
        public Model.CommuteMode CommuteMode { get; set; }

        /// <summary>
        /// Gets or sets the maximum distance to allow off the underlying road network.
        /// </summary>
        public double MaxOffroadDistance { get; set; }

        /// <summary>
        /// Gets or sets the unit of the maximum distance to allow off the underlying road network.
        /// </summary>
        public Model.DistanceUnit MaxOffroadDistanceUnit { get; set; }

        /// <summary>
        /// Gets or sets the default ambient speed placed on roads that have no speed
        /// data available. If historic traffic is specified, the value will be capped
        /// at the typical maximum speed observed for that segment for the selected time range.
        /// </summary>
        public double DefaultAmbientSpeed { get; set; }

        /// <summary>
        /// Gets or sets the unit of resolution associated with the ambient speed.
        /// </summary>
        public Model.SpeedUnit AmbientSpeedUnit { get; set; }

        /// <summary>
        /// Gets or sets the spatial reference ID, i.e. the output coordinate system.
        /// </summary>
        public string DestinationSrs { get; set; }

        /// <summary>
        /// Gets or sets whether to return holes in the returned travel boundary.
        /// </summary>
        public bool ReturnHoles { get; set; }

        /// <summary>
        /// Gets or sets whether to return small polygons separate from the primary
        /// boundary in the returned travel boundary.
        /// </summary>
        public bool ReturnIslands { get; set; }

        /// <summary>
        /// Gets or sets the simplication factor used when returning travel boundaries
        /// as polygons.
        /// </summary>
        public double SimplificationFactor { get; set; }

        /// <summary>
        /// Gets or sets the banding style for multiple cost inputs.
        /// </summary>
        public Model.BandingStyle BandingStyle { get; set; }

        /// <summary>
        /// Gets or sets whether to use the historic traffic as part of the selected traffic options.
        /// </summary>
        public Model.HistoricTrafficTimeBucketOption HistoricTrafficTimeBucketOption { get; set; }

        /// <summary>
        /// Gets or sets whether the network selected is major roads.
        /// </summary>
        public bool MajorRoads { get; set; }

        #endregion Optional Parameters
    }

    /// <summary>
    /// Drive time by distance API parameter.
    /// </summary>
    public class DriveTimeByDistanceApiParam : DriveTimeApiParamBase
    {
        /// <summary>
        /// Initializes a new instance of the DriveTimeByDistanceApiParam class.
        /// </summary>
        public DriveTimeByDistanceApiParam()
        {
            // Default values
            DistanceUnit = Model.DistanceUnit.Meter;
        }

        /// <summary>
        /// Gets travel distances.
        /// </summary>
        public IList<double> TravelDistance => Cost;

        #region Optional Parameters

        /// <summary>
        /// Gets or sets the unit of travel distance.
        /// </summary>
        public Model.DistanceUnit DistanceUnit { get; set; }

        #endregion Optional Parameters
    }

    /// <summary>
    /// Drive time by time API parameter.
    /// </summary>
    public class DriveTimeByTimeApiParam : DriveTimeApiParamBase
    {
        /// <summary>
        /// Initializes a new instance of the DriveTimeByTimeApiParam class.
        /// </summary>
        public DriveTimeByTimeApiParam()
        {
            // Default values
            TimeUnit = Model.TimeUnit.Minute;
        }

        /// <summary>
        /// Gets travel times.
        /// </summary>
        public IList<double> TravelTime => Cost;

        #region Optional Parameters

        /// <summary>
        /// Gets or sets the unit of travel time.
        /// </summary>
        public Model.TimeUnit TimeUnit { get; set; }

        #endregion Optional Parameters
    }

    /// <summary>
    /// Enum Extensions.
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Gets an attribute on an enum field value.
        /// </summary>
        /// <typeparam name="TAttribute">The type of the attribute to retrieve.</typeparam>
        /// <param name="enum">The enum value from which to retrieve the attribute.</param>
        public static TAttribute GetAttribute<TAttribute>(this System.Enum @enum) where TAttribute : Attribute
        {
            // Returns null when the attribute is on neither the enum type nor the value's field.
            // Callers use ?. and pass null on to the request in that case.
            return (TAttribute)GetFirstOrNull(GetEnumValueAttributes<TAttribute>(@enum));
        }

        /// <summary>
        /// Determines whether an attribute has been applied to the supplied enum value.
        /// </summary>
        /// <param name="enum">The enum value.</param>
        /// <param name="attrType">The attribute that we will check to see if it has been applied.</param>
        /// <returns>A value indicating whether an attribute has been applied to the supplied enum value.</returns>
        /// <example>
        /// var res = Colour.Red.IsAttributeApplied(typeof(DescriptionAttribute));
        /// Console.WriteLine(res); // "true or false" depending on whether the attribute has been applied.
        /// </example>
        public static bool IsAttributeApplied(this System.Enum @enum, Type attrType)
        {
            // Checks the enum type first. If the attribute is there, it counts for every value of
            // that enum.
            var attrs = @enum.GetType().GetCustomAttributes(attrType, false);
            if (!attrs.Any())
            {
                // GetName returns null for a value with no named member, such as a combined flag.
                // GetField then fails, so only defined values can be passed.
                attrs = @enum.GetType().GetField(System.Enum.GetName(@enum.GetType(), @enum)).GetCustomAttributes(attrType, false);
            }

            return attrs.Any();
        }

        private static object[] GetEnumValueAttributes<TAttribute>(System.Enum @enum) where TAttribute : Attribute
        {
            // An attribute on the enum type wins over one on the field, the same order as in
            // IsAttributeApplied.
            var attrs = @enum.GetType().GetCustomAttributes(typeof(TAttribute), false);
            if (!attrs.Any())
            {
                attrs = @enum.GetType().GetField(System.Enum.GetName(@enum.GetType(), @enum)).GetCustomAttributes(typeof(TAttribute), false);
            }
            return attrs;
        }

        private static T GetFirstOrNull<T>(IList<T> array) where T : class
        {
            if (array != null && array.Count > 0)
            {
                return array[0];
            }
            return null;
        }

        /// <summary>
        /// Gets all the values of an enum as enumerable.
        /// </summary>
        /// <typeparam name="T">The enum type to get values from.</typeparam>
        /// <returns>An enumerable of type T containing values from the enum.</returns>
        public static IEnumerable<T> GetValues<T>()
        {
            // Cast fails at run time if T is not the enum type itself; nothing in the signature
            // stops other types.
            return System.Enum.GetValues(typeof(T)).Cast<T>();
        }
    }

    /// <summary>
    /// Enumerable Extensions.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Chunk the enumerable by chunk size.
        /// </summary>
        /// <typeparam name="T">The element type.</typeparam>
        /// <param name="source">The source sequence.</param>
        /// <param name="chunkSize">The number of elements per chunk.</param>
        /// <returns>The chunks of the source sequence.</returns>
        public static IEnumerable<IEnumerable<T>> ChunkBy<T>(this IEnumerable<T> source, int chunkSize)
        {
            // Items are grouped by index / chunkSize, so with chunkSize 3 and 7 items the chunks
            // are 3, 3 and 1, in source order. A chunkSize of 0 throws DivideByZeroException when
            // the result is enumerated. GroupBy reads the whole source before it yields the first
            // chunk.
            return source.Select((x, i) => new { Index = i, Value = x })
                         .GroupBy(x => x.Index / chunkSize)
                         .Select(x => x.Select(v => v.Value));
        }
    }
}
