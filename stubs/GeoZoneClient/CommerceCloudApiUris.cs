// Stand-in for the outside client library that DriveTimeApi calls (see Client/ApiClient.cs).
using System;

namespace MapInfo.MiPro.MiLiApiClient
{
    /// <summary>
    /// Addresses of the cloud services.
    /// </summary>
    public static class CommerceCloudApiUris
    {
        /// <summary>
        /// Gets the cloud address, ending in "/". The environment variable LI_API_BASE_URI replaces
        /// it, so that runs and tests reach a server on this machine.
        /// </summary>
        public static Uri BaseUri => new Uri(Environment.GetEnvironmentVariable("LI_API_BASE_URI") ?? "https://api.lorrira.com/");
    }
}
