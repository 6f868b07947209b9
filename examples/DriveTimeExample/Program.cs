// Example host: does the part of the program that loads DriveTimeApi and no more.
// Usage: mono DriveTimeExample.exe HOST PORT distance|time driving|walking X Y COST [COST ...]
// HOST and PORT name the spatial server; the cloud service is at LI_API_BASE_URI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using DriveTimeApi;
using DriveTimeApi.CapabilitiesModel;
using DriveTimeApi.Model;
using DriveTimeApi.Service;

namespace DriveTimeExample
{
    /// <summary>
    /// The example program.
    /// </summary>
    public static class Program
    {
        private const string DrivingDatabase = "DrivingNetwork";
        private const string WalkingDatabase = "WalkingNetwork";

        /// <summary>
        /// Prints the capabilities, the option lists and the travel boundaries of both services.
        /// </summary>
        /// <param name="args">See the usage at the top of the file.</param>
        public static void Main(string[] args)
        {
            // HOST and PORT come from args[0] and args[1]; Main has no guard, so a short argument
            // list throws here before anything is printed.
            var capabilities = new SpatialServerCapabilities().GetCapabilities(args[0], args[1]);
            Console.WriteLine($"Capabilities (status {capabilities.StatusCode}): {capabilities.Data?.ServiceIdentification?.Title}");
            // A missing database list becomes an empty one, so the loop simply prints nothing.
            // Entries are plain objects: only those that are Database get their datasets listed,
            // and any other entry is printed as it stands.
            foreach (var entry in capabilities.Data?.Databases ?? new List<object>())
            {
                Console.WriteLine(entry is Database db
                    ? $"  database {db.Name}, datasets: {string.Join(", ", db.DataSets.Select(d => d is DataSet ds ? "type " + ds.Ext?.Type : d + " (not described)"))}"
                    : $"  database {entry} (not described)");
            }

            PrintOptions<DistanceUnit>();
            PrintOptions<TimeUnit>();
            PrintOptions<SpeedUnit>();
            PrintOptions<HistoricTrafficTimeBucketOption>();
            PrintOptions<ServiceType>();

            // Only "time" selects the by-time request; "distance" and any other word fall through
            // to the by-distance one. The cast gives both branches of the conditional a common
            // type.
            var param = args[2] == "time" ? new DriveTimeByTimeApiParam() : (DriveTimeApiParamBase)new DriveTimeByDistanceApiParam();
            param.CommuteMode = args[3] == "walking" ? CommuteMode.Walking : CommuteMode.Driving;
            // Every argument from index 6 on is a cost, parsed in the invariant culture so "1.5"
            // reads the same on any locale; "... 5 10" adds 5 and 10.
            param.Cost.AddRange(args.Skip(6).Select(c => double.Parse(c, CultureInfo.InvariantCulture)));
            var point = new Point(double.Parse(args[4], CultureInfo.InvariantCulture), double.Parse(args[5], CultureInfo.InvariantCulture));

            // The token delegate gets a flag and returns "renewed-token" when it is true, else
            // "example-token".
            PrintTravelBoundary(() => new DriveTimeService(newToken => new ApiAuth { AccessToken = newToken ? "renewed-token" : "example-token" }, "Cloud"), param, point);
            // The doubled braces leave a literal {0} placeholder in the URL template, while HOST
            // and PORT are filled in now.
            PrintTravelBoundary(() => new DriveTimeService(_ => new ApiAuth { Username = "example", Password = "secret" }, "On-premise", ServiceType.SpatialServer,
                $"http://{args[0]}:{args[1]}/rest/Spatial/erm/v1/databases/{{0}}.json?q=travelBoundary", DrivingDatabase, WalkingDatabase), param, point);
        }

        /// <summary>
        /// Prints each value of an enum with its label and, only where ApiInputAttribute is
        /// applied, the text the API gets; for example DistanceUnit.Kilometer ends in ", sent as
        /// km", while the HistoricTrafficTimeBucketOption values carry no such attribute and end
        /// after their label.
        /// </summary>
        private static void PrintOptions<T>()
        {
            Console.WriteLine(typeof(T).Name + ":");
            foreach (var value in EnumExtensions.GetValues<T>().Cast<Enum>())
            {
                var label = value.GetAttribute<LocalizedDescriptionAttribute>();
                var code = value.IsAttributeApplied(typeof(ApiInputAttribute)) ? ", sent as " + value.GetAttribute<ApiInputAttribute>().Input : "";
                Console.WriteLine($"  {value}: {label?.Description}{(label?.ToolTip == null ? "" : " (" + label.ToolTip + ")")}{code}");
            }
        }

        /// <summary>
        /// The service is built inside the try, so a failing constructor or request prints one
        /// error line and the other service is still tried with the same param and point.
        /// </summary>
        private static void PrintTravelBoundary(Func<DriveTimeService> createService, DriveTimeApiParamBase param, Point point)
        {
            try
            {
                var service = createService();
                Console.WriteLine($"{service.Description} ({service.ServiceType.GetAttribute<LocalizedDescriptionAttribute>().Description}), {param.CommuteMode}:");
                foreach (var cost in service.GetTravelBoundary(param, point))
                {
                    // Coordinates nest polygons, rings, positions and [x, y]; this takes the first
                    // ring of the first polygon, and a missing level gives null instead of
                    // throwing.
                    var ring = cost.Geometry?.Coordinates?.FirstOrDefault()?.FirstOrDefault();
                    // The sum counts positions over all rings of all polygons. The invariant
                    // format prints at most four decimals, so 40.7512345 shows as 40.7512.
                    Console.WriteLine(FormattableString.Invariant($"  {cost._Cost} {cost.CostUnit}: polygon of {cost.Geometry?.Coordinates?.Sum(p => p.Sum(r => r.Count))} points, the first at {ring?[0][0]:0.####},{ring?[0][1]:0.####}"));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("  error: " + e.Message);
            }
        }
    }
}
