/*
 * Exercises DriveTimeService against a RecordingServer, checking the exact request each call sends
 * and what comes back. Cloud services reach the server through the LI_API_BASE_URI variable it
 * sets. Spatial Server services get a format string that points at the server's port, with a
 * database name filled in. Each test scripts the answers in order, calls GetTravelBoundary, then
 * inspects the recorded method, path, query, Authorization header and body. Other tests cover
 * token renewal, error mapping, missing authentication and constructor checks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using DriveTimeApi.Model;
using DriveTimeApi.Service;
using pb.locationIntelligence.Client;
using Xunit;

namespace DriveTimeApi.Tests
{
    public class DriveTimeServiceTests
    {
        /// <summary>
        /// Exact message the service throws when the auth callback returns null or an ApiAuth
        /// without a token; it is compared by value, so any change to the wording breaks the test.
        /// </summary>
        private const string AuthError = "Invalid authentication information. Confirm entries in the Authentication tab.";
        /// <summary>
        /// X is the longitude and Y the latitude, as the expected query value
        /// "-73.5,40.25,epsg:4326" shows.
        /// </summary>
        private static readonly Point Point = new Point(-73.5, 40.25);

        /// <summary>
        /// Cloud service whose auth callback ignores its bool argument and always returns the same
        /// bearer token; passing null exercises the missing-token path.
        /// </summary>
        private static DriveTimeService Cloud(string token = "token-1") =>
            new DriveTimeService(_ => new ApiAuth { AccessToken = token });

        /// <summary>
        /// Spatial Server service with basic login; the {{0}} escape leaves a literal {0} in the
        /// URL for the database name, so requests go to drive.json, or to walkingDb's file for
        /// walking, on this server's port.
        /// </summary>
        private static DriveTimeService Spatial(RecordingServer server, string walkingDb = "walk") =>
            new DriveTimeService(_ => new ApiAuth { Username = "ann", Password = "secret" }, "", ServiceType.SpatialServer,
                $"http://127.0.0.1:{server.Port}/rest/Spatial/erm/v1/databases/{{0}}.json?q=travelBoundary", "drive", walkingDb);

        /// <summary>
        /// Appends the costs in order, NaN included, so tests can see which entries the service
        /// skips.
        /// </summary>
        private static T Param<T>(params double[] costs) where T : DriveTimeApiParamBase, new()
        {
            var param = new T();
            param.Cost.AddRange(costs);
            return param;
        }

        [Fact]
        public void CloudByDistanceSendsTheFirstThreeCostsWithTheTokenAndDropsCostlessAnswers()
        {
            using (var server = new RecordingServer().Answer(200, RecordingServer.Boundary(5, null)))
            {
                // Five costs with a NaN: the query expects 5,10,15, so the NaN is skipped and only
                // the first three remaining costs go to the cloud. The answer has one costed and
                // one costless entry, and only the costed one comes back.
                var param = Param<DriveTimeByDistanceApiParam>(5, double.NaN, 10, 15, 20);
                param.DistanceUnit = DistanceUnit.Kilometer;

                var costs = Cloud().GetTravelBoundary(param, Point).ToList();

                var request = server.Requests.Single();
                Assert.Equal("GET /location-intelligence/geozone/v1/travelboundary/bydistance", request.Method + " " + request.Path);
                Assert.Equal("Bearer token-1", request.Authorization);
                Assert.Equal("5,10,15", request.Query["costs"]);
                Assert.Equal("km", request.Query["costUnit"]);
                Assert.Equal("-73.5,40.25,epsg:4326", request.Query["point"]);
                // No CommuteMode is set, so Driving is the database the cloud request names by
                // default.
                Assert.Equal("Driving", request.Query["db"]);
                Assert.Equal(5, costs.Single()._Cost);
                // The scripted ring has four coordinate pairs, so this checks that the geometry
                // was parsed, not just the cost.
                Assert.Equal(4, costs.Single().Geometry.Coordinates[0][0].Count);
            }
        }

        [Fact]
        public void CloudByTimeSendsTheTimeUnit()
        {
            using (var server = new RecordingServer().Answer(200, RecordingServer.Boundary(2)))
            {
                var param = Param<DriveTimeByTimeApiParam>(2);
                param.TimeUnit = TimeUnit.Hour;

                Assert.Equal(2, Cloud().GetTravelBoundary(param, Point).Single()._Cost);
                var request = server.Requests.Single();
                Assert.Equal("/location-intelligence/geozone/v1/travelboundary/bytime", request.Path);
                // TimeUnit.Hour travels as the lowercase word, where distance units use
                // abbreviations such as km.
                Assert.Equal("hour", request.Query["costUnit"]);
            }
        }

        [Fact]
        public void SpatialServerByDistancePostsEveryCostWithBasicLoginAndAmbientSpeed()
        {
            using (var server = new RecordingServer().Answer(200, RecordingServer.Boundary(1, 2, 3, 4)))
            {
                // Unlike the cloud call, Spatial Server gets every non-NaN cost (1,2,3,4), not
                // only the first three.
                var param = Param<DriveTimeByDistanceApiParam>(1, double.NaN, 2, 3, 4);
                param.DefaultAmbientSpeed = 30;
                param.AmbientSpeedUnit = SpeedUnit.KilometersPerHour;

                Assert.Equal(4, Spatial(server).GetTravelBoundary(param, Point).Count());
                var request = server.Requests.Single();
                Assert.Equal("POST /rest/Spatial/erm/v1/databases/drive.json", request.Method + " " + request.Path);
                Assert.Equal("travelBoundary", request.Query["q"]);
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("ann:secret")), request.Authorization);
                Assert.Equal("1,2,3,4", request.Query["costs"]);
                // No unit or off-road distance is set, so m, 0.1 and mi are what the service sends
                // by default.
                Assert.Equal("m", request.Query["costUnit"]);
                Assert.Equal("0.1", request.Query["maxOffroadDistance"]);
                Assert.Equal("mi", request.Query["maxOffroadDistanceUnit"]);
                // Ambient speed travels in the POST body as JSON, with KilometersPerHour written
                // as KPH.
                Assert.Equal("{\"DefaultAmbientSpeed\": 30,\"AmbientSpeedUnit\": \"KPH\"}", request.Body);
            }
        }

        [Fact]
        public void SpatialServerByTimeWalkingUsesTheWalkingDatabase()
        {
            using (var server = new RecordingServer().Answer(200, RecordingServer.Boundary(90)))
            {
                var param = Param<DriveTimeByTimeApiParam>(90);
                param.TimeUnit = TimeUnit.Second;
                // Walking switches both the database file (walk.json) and the db query value; the
                // body shows 15 MPH sent when no speed is set.
                param.CommuteMode = CommuteMode.Walking;

                Assert.Equal(90, Spatial(server).GetTravelBoundary(param, Point).Single()._Cost);
                var request = server.Requests.Single();
                Assert.Equal("/rest/Spatial/erm/v1/databases/walk.json", request.Path);
                Assert.Equal("second", request.Query["costUnit"]);
                Assert.Equal("Walking", request.Query["db"]);
                Assert.Equal("{\"DefaultAmbientSpeed\": 15,\"AmbientSpeedUnit\": \"MPH\"}", request.Body);
            }
        }

        [Fact]
        public void NaNOptionsLeaveOutTheirValues()
        {
            // Two empty answers, one for each call; the results are not checked, only the
            // requests.
            using (var server = new RecordingServer().Answer(200, "{}").Answer(200, "{}"))
            {
                var noOffroad = Param<DriveTimeByDistanceApiParam>(1);
                noOffroad.MaxOffroadDistance = double.NaN;
                Spatial(server).GetTravelBoundary(noOffroad, Point);

                var noSpeed = Param<DriveTimeByDistanceApiParam>(1);
                noSpeed.DefaultAmbientSpeed = double.NaN;
                Spatial(server).GetTravelBoundary(noSpeed, Point);

                // Request 0 (NaN off-road distance) has no off-road distance or unit and an empty
                // JSON body; request 1 (NaN speed) keeps the 0.1 default and also sends an empty
                // body.
                Assert.Null(server.Requests[0].Query["maxOffroadDistance"]);
                Assert.Null(server.Requests[0].Query["maxOffroadDistanceUnit"]);
                Assert.Equal("{}", server.Requests[0].Body);
                Assert.Equal("0.1", server.Requests[1].Query["maxOffroadDistance"]);
                Assert.Equal("{}", server.Requests[1].Body);
            }
        }

        [Fact]
        public void NumbersKeepAPointUnderACommaCulture()
        {
            // de-DE writes decimals with a comma; the culture is restored in finally so later
            // tests keep the original, and every number must still go out with a point.
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var server = new RecordingServer().Answer(200, "{}"))
                {
                    var param = Param<DriveTimeByDistanceApiParam>(2.5);
                    param.MaxOffroadDistance = 0.25;
                    param.DefaultAmbientSpeed = 12.5;
                    Spatial(server).GetTravelBoundary(param, new Point(1.5, 2.5));

                    var request = server.Requests.Single();
                    Assert.Equal("2.5", request.Query["costs"]);
                    Assert.Equal("0.25", request.Query["maxOffroadDistance"]);
                    // The test never sets simplificationFactor, so 0.5 is the value the service
                    // sends by itself.
                    Assert.Equal("0.5", request.Query["simplificationFactor"]);
                    Assert.Equal("1.5,2.5,epsg:4326", request.Query["point"]);
                    Assert.Contains("\"DefaultAmbientSpeed\": 12.5,", request.Body);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void AnExpiredTokenIsRenewedOnceAndASecondExpiryReachesTheCaller()
        {
            var expired = "{\"errors\":[{\"errorCode\":\"PB-APIM-ERR-1003\"}]}";
            // Four answers: an expiry, then a success for the first call, then two expiries for
            // the second call.
            using (var server = new RecordingServer().Answer(401, expired).Answer(200, RecordingServer.Boundary(3))
                .Answer(401, expired).Answer(401, expired))
            {
                var asked = new List<bool>();
                // The bool asks for a fresh token; recording it shows the service asks for a
                // cached token first and a new one only after the scripted 401.
                var service = new DriveTimeService(newToken =>
                {
                    asked.Add(newToken);
                    return new ApiAuth { AccessToken = newToken ? "new" : "old" };
                });

                Assert.Equal(3, service.GetTravelBoundary(Param<DriveTimeByDistanceApiParam>(3), Point).Single()._Cost);
                Assert.Contains("PB-APIM-ERR-1003", Assert.Throws<ApiException>(() => service.GetTravelBoundary(Param<DriveTimeByDistanceApiParam>(3), Point)).Message);

                // Each call asks once normally and once renewed, so renewal is tried once per call
                // and the second 401 reaches the caller as an ApiException.
                Assert.Equal(new[] { false, true, false, true }, asked);
                Assert.Equal(new[] { "Bearer old", "Bearer new", "Bearer old", "Bearer new" }, server.Requests.Select(r => r.Authorization));
            }
        }

        [Fact]
        public void ApiErrorsReachTheCaller()
        {
            // The server is never named, but the using block still disposes it; Cloud() reaches it
            // through the base address variable.
            using (new RecordingServer().Answer(403, "{\"errorCode\":\"PB-APIM-ERR-0404\"}").Answer(500, "database offline"))
            {
                var outOfCredits = Assert.Throws<ApiException>(() => Cloud().GetTravelBoundary(Param<DriveTimeByTimeApiParam>(1), Point));
                // The 403 body's error code maps to a fixed message with the status kept in
                // ErrorCode; the 500 keeps the response body in its message.
                Assert.Equal("Unable to get out of credits information.", outOfCredits.Message);
                Assert.Equal(403, outOfCredits.ErrorCode);

                var other = Assert.Throws<ApiException>(() => Cloud().GetTravelBoundary(Param<DriveTimeByTimeApiParam>(1), Point));
                Assert.Contains("database offline", other.Message);
                Assert.Equal(500, other.ErrorCode);
            }
        }

        [Fact]
        public void MissingAuthenticationThrowsBeforeARequest()
        {
            using (var server = new RecordingServer())
            {
                var param = Param<DriveTimeByDistanceApiParam>(1);
                // A null ApiAuth and a null token both raise a plain Exception with AuthError, and
                // the empty request list shows the check runs before anything is sent.
                Assert.Equal(AuthError, Assert.Throws<Exception>(() => new DriveTimeService(_ => null).GetTravelBoundary(param, Point)).Message);
                Assert.Equal(AuthError, Assert.Throws<Exception>(() => Cloud(null).GetTravelBoundary(param, Point)).Message);
                Assert.Empty(server.Requests);
            }
        }

        [Fact]
        public void WalkingWithoutAWalkingDatabaseSendsNothing()
        {
            using (var server = new RecordingServer())
            {
                var param = Param<DriveTimeByDistanceApiParam>(1);
                param.CommuteMode = CommuteMode.Walking;
                // A whitespace walking database counts as none, so a walking call returns an empty
                // result without contacting the server.
                var service = Spatial(server, walkingDb: " ");

                Assert.Empty(service.GetTravelBoundary(param, Point));
                Assert.Empty(server.Requests);
            }
        }

        [Fact]
        public void ASpatialServerServiceNeedsABasePathAndADatabase()
        {
            // A blank base path gives ArgumentNullException; a null driving database with an empty
            // walking one throws the message checked below.
            Assert.Throws<ArgumentNullException>(() => new DriveTimeService(_ => null, "", ServiceType.SpatialServer, " ", "drive"));
            var noDatabase = Assert.Throws<Exception>(() => new DriveTimeService(_ => null, "", ServiceType.SpatialServer, "http://127.0.0.1/{0}", null, ""));
            Assert.Equal("Neither a driving nor a walking database is given, so the service cannot be created.", noDatabase.Message);
        }
    }
}
