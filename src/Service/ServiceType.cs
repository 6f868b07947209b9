using DriveTimeApi.Model;

namespace DriveTimeApi.Service
{
    /// <summary>
    /// The travel boundary service that DriveTimeService asks.
    /// </summary>
    public enum ServiceType
    {
        /// <summary>
        /// The cloud service, reached with a bearer token.
        /// </summary>
        [LocalizedDescription("LiApi_Text")]
        LiApi,

        /// <summary>
        /// An on-premise spatial server, reached with basic login.
        /// </summary>
        [LocalizedDescription("SpatialServer_Text")]
        SpatialServer
    }
}
