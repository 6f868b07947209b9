// Stand-in for the outside client library that DriveTimeApi calls (see ApiClient.cs).
using System.Collections.Generic;

namespace pb.locationIntelligence.Client
{
    /// <summary>
    /// The client, the credentials and the default headers of one API class.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Turns an answer with status 400 or more, or a failed transport (status 0), into an
        /// ApiException whose message names the method and holds the body or the transport error.
        /// </summary>
        public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
        {
            var status = (int)response.StatusCode;
            if (status >= 400) return new ApiException(status, $"Error calling {methodName}: {response.Content}");
            if (status == 0) return new ApiException(status, $"Error calling {methodName}: {response.ErrorMessage}");
            return null;
        };

        /// <summary>
        /// Initializes a new instance of the Configuration class.
        /// </summary>
        public Configuration(ApiClient apiClient)
        {
            ApiClient = apiClient;
        }

        /// <summary>
        /// Gets the client.
        /// </summary>
        public ApiClient ApiClient { get; }

        /// <summary>
        /// Gets the headers sent with every request; empty by default.
        /// </summary>
        public IDictionary<string, string> DefaultHeader { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Gets or sets the user name for basic login.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the password for basic login.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the bearer token.
        /// </summary>
        public string AccessToken { get; set; }
    }
}
