/*
 * Tests SpatialServerCapabilities.GetCapabilities against the recording server. The call fetches
 * the capabilities document, then a description of each database and of each of its datasets, and
 * puts those objects where the plain names were. A failed description leaves that name in place. A
 * login set on the configuration makes the call throw over plain HTTP without sending credentials.
 */
using System.Linq;
using pb.locationIntelligence.Client;
using DriveTimeApi.CapabilitiesModel;
using DriveTimeApi.Service;
using Xunit;

namespace DriveTimeApi.Tests
{
    public class SpatialServerCapabilitiesTests
    {
        /// <summary>
        /// Minimal capabilities with one database given only by its name.
        /// </summary>
        private const string Capabilities = "{\"serviceIdentification\":{\"title\":\"Server\"},\"databases\":[\"roads\"]}";

        [Fact]
        public void DatabaseAndDatasetNamesAreReplacedByTheirDescriptions()
        {
            using (var server = new RecordingServer().Answer(200, Capabilities)
                .Answer(200, "{\"databases\":[{\"name\":\"roads\",\"dataSets\":[\"streets\"]}]}")
                .Answer(200, "{\"dataSets\":[{\"ext\":{\"type\":\"network\"}}]}"))
            {
                // Host and port are passed separately; the recorded paths show the order:
                // capabilities, the roads database, then its streets dataset.
                var response = new SpatialServerCapabilities().GetCapabilities("127.0.0.1", server.Port.ToString());

                Assert.Equal("Server", response.Data.ServiceIdentification.Title);
                var database = Assert.IsType<Database>(response.Data.Databases.Single());
                Assert.Equal("roads", database.Name);
                Assert.Equal("network", Assert.IsType<DataSet>(database.DataSets.Single()).Ext.Type);
                Assert.Equal(
                    new[] { "/rest/Spatial/erm/v1/capabilities.json", "/rest/Spatial/erm/v1/databases/roads.json", "/rest/Spatial/erm/v1/datasets/streets.json" },
                    server.Requests.Select(r => r.Path));
            }
        }

        [Fact]
        public void AFailedDescriptionKeepsOnlyThatName()
        {
            // Roads resolves but its streets dataset fails, and paths fails too, so both stay
            // names while the call still reports 200.
            using (var server = new RecordingServer().Answer(200, "{\"databases\":[\"roads\",\"paths\"]}")
                .Answer(200, "{\"databases\":[{\"name\":\"roads\",\"dataSets\":[\"streets\"]}]}").Answer(500, "down").Answer(500, "down"))
            {
                // The port travels in the host string, and requests still reach the server despite
                // the second argument.
                var response = new SpatialServerCapabilities().GetCapabilities($"127.0.0.1:{server.Port}", "1");

                Assert.Equal(200, response.StatusCode);
                Assert.Equal("streets", Assert.IsType<Database>(response.Data.Databases[0]).DataSets.Single().ToString());
                Assert.Equal("paths", response.Data.Databases[1].ToString());
                // Four requests: capabilities, roads, streets and paths.
                Assert.Equal(4, server.Requests.Count);
            }
        }

        [Fact]
        public void ALoginIsNotSentOverPlainHttp()
        {
            using (var server = new RecordingServer().Answer(200, Capabilities))
            {
                var capabilities = new SpatialServerCapabilities();
                capabilities.Configuration.Username = "ann";
                capabilities.Configuration.Password = "secret";

                // With a username and password over http the call throws, and no recorded request
                // carries an Authorization header.
                Assert.Throws<ApiException>(() => capabilities.GetCapabilities("127.0.0.1", server.Port.ToString()));
                Assert.DoesNotContain(server.Requests, r => r.Authorization != null);
            }
        }
    }
}
