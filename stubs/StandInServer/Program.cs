// Stand-in server: takes the place of the cloud travel boundary service and of an on-premise
// spatial server, on 127.0.0.1 only, so that DriveTimeApi can be run and tried here. Every answer
// is computed from the request, and each request is printed on one line.
// Usage: mono StandInServer.exe PORT [DATABASE=DATASET,DATASET ...]
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandInServer
{
    /// <summary>
    /// The stand-in server.
    /// </summary>
    public static class Program
    {
        private const string CloudPath = "/location-intelligence/geozone/v1/travelboundary/";
        private const string SpatialPath = "/rest/Spatial/erm/v1/";

        private static readonly Dictionary<string, double> Metres = new Dictionary<string, double>
        {
            ["m"] = 1, ["km"] = 1000, ["mi"] = 1609.344, ["ft"] = 0.3048, ["yd"] = 0.9144
        };

        private static readonly Dictionary<string, double> Seconds = new Dictionary<string, double>
        {
            ["millisecond"] = 0.001, ["second"] = 1, ["minute"] = 60, ["hour"] = 3600
        };

        private static readonly Dictionary<string, double> MetresPerSecond = new Dictionary<string, double>
        {
            ["MPH"] = 0.44704, ["KPH"] = 1 / 3.6, ["MTPS"] = 1, ["MTPM"] = 1 / 60.0
        };

        private static Dictionary<string, string[]> _databases = new Dictionary<string, string[]>
        {
            ["DrivingNetwork"] = new[] { "DrivingStreets" },
            ["WalkingNetwork"] = new[] { "WalkingPaths" }
        };

        /// <summary>
        /// Serves until the process is stopped.
        /// </summary>
        /// <param name="args">The port, then the databases with their datasets.</param>
        public static void Main(string[] args)
        {
            if (args.Length > 1)
            {
                _databases = args.Skip(1).Select(a => a.Split('=')).ToDictionary(a => a[0], a => a.Length > 1 ? a[1].Split(',') : new string[0]);
            }

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{args[0]}/");
            listener.Start();
            Console.WriteLine($"Stand-in server on http://127.0.0.1:{args[0]}/, databases: {string.Join(" ", _databases.Select(d => d.Key + "=" + string.Join(",", d.Value)))}");
            while (true)
            {
                var context = listener.GetContext();
                var request = context.Request;
                var body = new StreamReader(request.InputStream).ReadToEnd();
                var auth = request.Headers["Authorization"] ?? "";
                Console.WriteLine($"{request.HttpMethod} {request.Url.PathAndQuery} auth={(auth == "" ? "none" : auth.Split(' ')[0])} body={body}");

                int status;
                object answer;
                try
                {
                    (status, answer) = Answer(request.HttpMethod, request.Url.AbsolutePath, request.QueryString, auth, body);
                }
                catch (Exception e)
                {
                    (status, answer) = (400, new { error = e.Message });
                }

                var bytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private static (int, object) Answer(string method, string path, NameValueCollection query, string auth, string body)
        {
            if (method == "GET" && path.StartsWith(CloudPath))
            {
                var kind = path.Substring(CloudPath.Length);
                if (kind != "bydistance" && kind != "bytime") return NotFound(path);
                if (!auth.StartsWith("Bearer ") || auth.Length == 7) return (401, new { error = "a bearer token is needed" });
                return TravelBoundary(query, null, kind == "bytime");
            }

            if (method == "GET" && path == SpatialPath + "capabilities.json")
            {
                return (200, new
                {
                    serviceIdentification = new { title = "Stand-in spatial server" },
                    operationsMetadata = new[] { new { name = "travelBoundary", DCP = new { HTTP = new { POST = SpatialPath + "databases/{name}.json?q=travelBoundary" } } } },
                    databases = _databases.Keys
                });
            }

            var name = NameIn(path, SpatialPath + "databases/");
            if (name != null)
            {
                if (!_databases.ContainsKey(name)) return NotFound(name);
                if (method == "POST" && query["q"] == "travelBoundary")
                {
                    if (!auth.StartsWith("Basic ") || auth.Length == 6) return (401, new { error = "a basic login is needed" });
                    return TravelBoundary(query, body, Seconds.ContainsKey(query["costUnit"] ?? ""));
                }

                return (200, new { databases = new[] { new { name, dataSets = _databases[name] } } });
            }

            name = NameIn(path, SpatialPath + "datasets/");
            if (name != null && _databases.Values.Any(d => d.Contains(name)))
            {
                return (200, new { dataSets = new[] { new { name, ext = new { type = "network" } } } });
            }

            return NotFound(path);
        }

        private static string NameIn(string path, string prefix)
        {
            return path.StartsWith(prefix) && path.EndsWith(".json") ? path.Substring(prefix.Length, path.Length - prefix.Length - 5) : null;
        }

        private static (int, object) NotFound(string name)
        {
            return (404, new { error = name + " is not known" });
        }

        /// <summary>
        /// A polygon around the point for each cost: the radius is the distance in metres, or the
        /// time in seconds times the ambient speed of the body, else a driving or walking speed.
        /// </summary>
        private static (int, object) TravelBoundary(NameValueCollection query, string body, bool byTime)
        {
            var costs = (query["costs"] ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (costs.Length == 0) return (400, new { error = "costs are missing" });

            var point = (query["point"] ?? "").Split(',');
            var x = double.Parse(point[0], CultureInfo.InvariantCulture);
            var y = double.Parse(point.Length > 1 ? point[1] : "", CultureInfo.InvariantCulture);
            var unit = query["costUnit"] ?? (byTime ? "minute" : "m");
            var toMetres = byTime ? Seconds : Metres;
            if (!toMetres.ContainsKey(unit)) return (400, new { error = "unknown cost unit " + unit });

            var speed = query["db"] == "Walking" ? 5 / 3.6 : 50 / 3.6;
            var ambient = body == null ? null : JObject.Parse(body);
            if (ambient?["DefaultAmbientSpeed"] != null)
            {
                speed = (double)ambient["DefaultAmbientSpeed"] * MetresPerSecond[(string)ambient["AmbientSpeedUnit"] ?? "MPH"];
            }

            var answer = costs.Select(c =>
            {
                var cost = double.Parse(c, CultureInfo.InvariantCulture);
                var radius = cost * toMetres[unit] * (byTime ? speed : 1);
                // Each boundary here is a 25-point circle whose first and last points coincide,
                // with a radius such as 10 minutes × 60 × 13.89 m/s ≈ 8333 m at the fixed 50 km/h
                // driving speed, unlike a real travel boundary service, which follows the road or
                // path network.
                var ring = Enumerable.Range(0, 25).Select(i => i * Math.PI / 12).Select(a => new[]
                {
                    x + radius * Math.Cos(a) / (111320 * Math.Cos(y * Math.PI / 180)),
                    y + radius * Math.Sin(a) / 110540
                }).ToArray();
                return new { cost, costUnit = unit, geometry = new { type = "MultiPolygon", coordinates = new[] { new[] { ring } } } };
            });
            return (200, new { travelBoundary = new { costs = answer.ToList() } });
        }
    }
}
