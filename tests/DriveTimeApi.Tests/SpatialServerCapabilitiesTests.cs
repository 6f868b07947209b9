using System.Linq;
using DriveTimeApi.CapabilitiesModel;
using DriveTimeApi.Service;
using Xunit;

namespace DriveTimeApi.Tests
{
    public class SpatialServerCapabilitiesTests
    {
        private const string Capabilities = "{\"serviceIdentification\":{\"title\":\"Server\"},\"databases\":[\"roads\"]}";

        [Fact]
        public void DatabaseAndDatasetNamesAreReplacedByTheirDescriptions()
        {
            using (var server = new RecordingServer().Answer(200, Capabilities)
                .Answer(200, "{\"databases\":[{\"name\":\"roads\",\"dataSets\":[\"streets\"]}]}")
                .Answer(200, "{\"dataSets\":[{\"ext\":{\"type\":\"network\"}}]}"))
            {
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
        public void AFailedDatabaseDescriptionGivesNoDataButKeepsTheStatus()
        {
            using (var server = new RecordingServer().Answer(200, Capabilities).Answer(500, "down"))
            {
                var response = new SpatialServerCapabilities().GetCapabilities($"127.0.0.1:{server.Port}", "1");

                Assert.Null(response.Data);
                Assert.Equal(200, response.StatusCode);
                Assert.Equal(2, server.Requests.Count);
            }
        }
    }
}
