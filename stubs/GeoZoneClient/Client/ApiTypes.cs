// Stand-in for the outside client library that DriveTimeApi calls (see ApiClient.cs).
using System;
using System.Collections.Generic;
using RestSharp;

namespace pb.locationIntelligence.Client
{
    /// <summary>
    /// Turns a response into an exception, or null when the call succeeded.
    /// </summary>
    public delegate Exception ExceptionFactory(string methodName, IRestResponse response);

    /// <summary>
    /// An error answer of the API, with its HTTP status as error code.
    /// </summary>
    public class ApiException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the ApiException class.
        /// </summary>
        public ApiException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        public int ErrorCode { get; }
    }

    /// <summary>
    /// A response with its status code and its data.
    /// </summary>
    public class ApiResponse<T>
    {
        /// <summary>
        /// Initializes a new instance of the ApiResponse class.
        /// </summary>
        public ApiResponse(int statusCode, IDictionary<string, string> headers, T data)
        {
            StatusCode = statusCode;
            Data = data;
        }

        /// <summary>
        /// Gets the HTTP status code.
        /// </summary>
        public int StatusCode { get; }

        /// <summary>
        /// Gets the data read from the body.
        /// </summary>
        public T Data { get; }
    }

    /// <summary>
    /// An API class with its configuration.
    /// </summary>
    public interface IApiAccessor
    {
        /// <summary>
        /// Gets the configuration.
        /// </summary>
        Configuration Configuration { get; }
    }
}
