/*
 * Checks the enum helpers: labels and tooltips that LocalizedDescriptionAttribute reads from
 * resources, listing an enum's values, looking up applied attributes, and splitting a sequence
 * with ChunkBy.
 */
using System.Linq;
using System.Resources;
using DriveTimeApi.Model;
using DriveTimeApi.Service;
using Xunit;

namespace DriveTimeApi.Tests
{
    public class ExtensionsTests
    {
        [Fact]
        public void OptionLabelsComeFromTheEmbeddedResources()
        {
            Assert.Equal("mile", DistanceUnit.Mile.GetAttribute<LocalizedDescriptionAttribute>().Description);
            var speed = SpeedUnit.MetersPerMinute.GetAttribute<LocalizedDescriptionAttribute>();
            Assert.Equal("meters per minute", speed.Description);
            Assert.Equal("Speed unit MetersPerMinute", speed.ToolTip);
            Assert.Equal("Spatial Server", ServiceType.SpatialServer.GetAttribute<LocalizedDescriptionAttribute>().Description);
            // A resource entry without a tooltip yields null rather than an empty string.
            Assert.Null(TimeUnit.Hour.GetAttribute<LocalizedDescriptionAttribute>().ToolTip);
            // Passing a resource type redirects the lookup to that type's ResourceManager, here
            // one that echoes the key with a prefix.
            Assert.Equal("other DistanceUnit_Mile_Text", new LocalizedDescriptionAttribute("DistanceUnit_Mile_Text", null, typeof(OtherResources)).Description);
        }

        [Fact]
        public void OptionListsAndAppliedAttributes()
        {
            Assert.Equal(new[] { TimeUnit.Millisecond, TimeUnit.Second, TimeUnit.Minute, TimeUnit.Hour }, EnumExtensions.GetValues<TimeUnit>());
            Assert.True(DistanceUnit.Yard.IsAttributeApplied(typeof(ApiInputAttribute)));
            // Night lacks ApiInputAttribute, so GetAttribute returns null instead of throwing.
            Assert.False(HistoricTrafficTimeBucketOption.Night.IsAttributeApplied(typeof(ApiInputAttribute)));
            Assert.Null(HistoricTrafficTimeBucketOption.Night.GetAttribute<ApiInputAttribute>());
        }

        [Fact]
        public void ChunkByKeepsOrderAndPutsTheRestLast()
        {
            // Seven items in chunks of three: 1–3, then 4–6, then the leftover 7 alone.
            var chunks = Enumerable.Range(1, 7).ChunkBy(3).Select(c => c.ToArray()).ToArray();

            Assert.Equal(new[] { new[] { 1, 2, 3 }, new[] { 4, 5, 6 }, new[] { 7 } }, chunks);
        }

        /// <summary>
        /// Resource type for the third constructor argument; its ResourceManager property supplies
        /// the strings.
        /// </summary>
        private static class OtherResources
        {
            internal static ResourceManager ResourceManager { get; } = new OtherResourceManager();
        }

        private sealed class OtherResourceManager : ResourceManager
        {
            public override string GetString(string name) => "other " + name;
        }
    }
}
