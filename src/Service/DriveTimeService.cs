/*
 * Builds one or two travel-boundary endpoints when the service is constructed, then turns a
 * drive-time parameter object and a point into a single boundary request. For LiApi one endpoint,
 * with an access token, serves both commute modes. Other service types get a separate endpoint per
 * non-blank driving or walking database, with a username and password. GetTravelBoundary picks the
 * endpoint by commute mode, asks the auth callback for credentials, and formats every option as an
 * invariant-culture string. It then calls the distance or time operation and collects the returned
 * costs. An expired-token error causes one retry with a newly requested token.
 */
using MapInfo.MiPro.MiLiApiClient;
using pb.locationIntelligence.Api;
using pb.locationIntelligence.Client;
using pb.locationIntelligence.Model;
using DriveTimeApi.Properties;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;

namespace DriveTimeApi.Service
{
    /// <summary>
    /// Drive Time Service.
    /// </summary>
    public class DriveTimeService
    {
        #region Constants

        /// <summary>
        /// The out of credits error code.
        /// </summary>
        public const string OutOfCreditsErrorCode = "PB-APIM-ERR-0404";

        /// <summary>
        /// The Access Token expired error code.
        /// </summary>
        public const string AccessTokenExpiredErrorCode = "PB-APIM-ERR-1003";

        #endregion Constants

        #region Fields

        /// <summary>
        /// Called with true when a fresh token is wanted and false otherwise; the constructor
        /// rejects null, so it is always set.
        /// </summary>
        private readonly Func<bool, ApiAuth> _getApiAuthMethod;
        /// <summary>
        /// Either endpoint may be null when its database was not given; under LiApi both fields
        /// hold the same instance.
        /// </summary>
        private readonly ILIAPIGeoZoneServiceApi _apiServiceEndpointDriving;
        private readonly ILIAPIGeoZoneServiceApi _apiServiceEndpointWalking;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets Geo Zone LI API URL.
        /// </summary>
        public static string GeoZoneLiApiUrl => CommerceCloudApiUris.BaseUri.AbsoluteUri + "location-intelligence";


        #endregion Properties

        #region Constructors

        /// <summary>
        /// Drive time service.
        /// </summary>
        public DriveTimeService(Func<bool, ApiAuth> getApiAuthMethod, string description = "", ServiceType serviceType = ServiceType.LiApi, string basePath = null, string drivingDb = null, string walkingDb = null)
        {
            if (getApiAuthMethod == null)
            {
                throw new ArgumentNullException(nameof(getApiAuthMethod));
            }

            _getApiAuthMethod = getApiAuthMethod;
            Description = description;
            ServiceType = serviceType;
            BasePath = basePath;
            // The OR adds TLS 1.2 to the process-wide protocol set and leaves already enabled
            // protocols on, so it affects every request in the process.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;

            if (ServiceType == ServiceType.LiApi)
            {
                // A single shared endpoint makes both SupportsDrivingMode and SupportsWalkingMode
                // true.
                _apiServiceEndpointWalking = _apiServiceEndpointDriving = new LIAPIGeoZoneServiceApi(GeoZoneLiApiUrl);
                // Under LiApi the basePath argument is ignored and BasePath reports the fixed
                // location-intelligence URL.
                BasePath = GeoZoneLiApiUrl;
            }
            else
            {
                // Non-LiApi services build their URLs from basePath, so a blank value is rejected
                // before any endpoint is created.
                if (string.IsNullOrWhiteSpace(basePath))
                {
                    throw new ArgumentNullException(nameof(basePath));
                }

                if (!string.IsNullOrWhiteSpace(drivingDb))
                {
                    // Both databases share the same base path; only the database name differs
                    // between the two endpoints.
                    _apiServiceEndpointDriving = new SpatialServerTravelBoundaryServiceApi(basePath, drivingDb);
                    DrivingDatabase = drivingDb;
                }
                if (!string.IsNullOrWhiteSpace(walkingDb))
                {
                    _apiServiceEndpointWalking = new SpatialServerTravelBoundaryServiceApi(basePath, walkingDb);
                    WalkingDatabase = walkingDb;
                }
            }

            // This can only hold for non-LiApi services where both database names were blank.
            if (_apiServiceEndpointDriving == null && _apiServiceEndpointWalking == null)
            {
                throw new Exception(Resources.Init_Service_Error_Exception_String);
            }
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the driving database is provided.
        /// </summary>
        public bool SupportsDrivingMode => _apiServiceEndpointDriving != null;

        /// <summary>
        /// Gets a value indicating whether the walking database is provided.
        /// </summary>
        public bool SupportsWalkingMode => _apiServiceEndpointWalking != null;

        /// <summary>
        /// Gets the base path.
        /// The base path is based on the following host and port: "http://{machine}:{port}"
        /// </summary>
        public string BasePath { get; }

        /// <summary>
        /// Gets the driving network database.
        /// </summary>
        public string DrivingDatabase { get; }

        /// <summary>
        /// Gets the walking network database.
        /// </summary>
        public string WalkingDatabase { get; }

        /// <summary>
        /// Gets the description.
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// Gets the service type.
        /// </summary>
        public ServiceType ServiceType { get; }

        #endregion Properties

        #region Member Functions

        /// <summary>
        /// Gets API Authentication information.
        /// </summary>
        /// <param name="newToken">Specifies whether generate a new token.</param>
        /// <returns>The authentication information.</returns>
        public ApiAuth GetApiAuthentication(bool newToken = false)
        {
            // Passes the retry flag straight to the callback, so the callback decides whether to
            // reuse or renew a token.
            return _getApiAuthMethod?.Invoke(newToken);
        }

        /// <summary>
        /// Get travel boundary.
        /// </summary>
        /// <param name="param">Drive time api param.</param>
        /// <param name="point">The input point for calculation.</param>
        /// <returns>The travel boundary costs.</returns>
        public IEnumerable<Cost> GetTravelBoundary(DriveTimeApiParamBase param, System.Windows.Point point)
        {
            if (param == null)
            {
                throw new ArgumentNullException(nameof(param));
            }

            // Costs are added only after a call returns, so a retried attempt never adds
            // duplicates.
            var boundaryResponse = new List<Cost>();
            // Drives the do-while loop: it is false on the first attempt and set to true only by
            // the expired-token handler.
            var refreshToken = false;
            do
            {
                try
                {
                    // Every commute mode other than Driving goes to the walking endpoint.
                    var apiServiceEndpoint = param.CommuteMode == Model.CommuteMode.Driving ? _apiServiceEndpointDriving : _apiServiceEndpointWalking;
                    // When the chosen mode has no endpoint, nothing is called and the method
                    // returns an empty list instead of throwing.
                    if (apiServiceEndpoint != null)
                    {
                        // Authentication
                        var apiAuth = GetApiAuthentication(refreshToken);
                        if (apiAuth == null)
                        {
                            throw new Exception(Resources.Invalid_Authentication_Information_Exception_String);
                        }
                        // The credential style follows the configured ServiceType, not the
                        // endpoint's runtime type.
                        if (ServiceType == ServiceType.LiApi)
                        {
                            if (apiAuth.AccessToken == null)
                            {
                                throw new Exception(Resources.Invalid_Authentication_Information_Exception_String);
                            }
                            // Under LiApi the token is written to the shared endpoint
                            // configuration, so it stays in place for later calls.
                            apiServiceEndpoint.Configuration.AccessToken = apiAuth.AccessToken;
                        }
                        else
                        {
                            // Credentials come fresh from the callback on every attempt.
                            apiServiceEndpoint.Configuration.Username = apiAuth.Username;
                            apiServiceEndpoint.Configuration.Password = apiAuth.Password;
                        }

                        var commuteMode = param.CommuteMode.ToString();
                        // NaN means unset: it sends null here and also suppresses the offroad unit
                        // and the ambient speed. For example, 0.1 becomes "0.1" whatever the
                        // current culture is.
                        var maxOffroadDistance = double.IsNaN(param.MaxOffroadDistance) ? null : param.MaxOffroadDistance.ToString(CultureInfo.InvariantCulture);
                        // The unit text comes from the ApiInputAttribute on the enum value. The
                        // result is null when the value has no such attribute.
                        var maxOffroadDistanceUnit = maxOffroadDistance == null ? null : param.MaxOffroadDistanceUnit.GetAttribute<Model.ApiInputAttribute>()?.Input;
                        var destinationSrs = param.DestinationSrs;
                        // bool.ToString yields "True" or "False".
                        var majorRoads = param.MajorRoads.ToString();
                        var returnHoles = param.ReturnHoles.ToString();
                        var returnIslands = param.ReturnIslands.ToString();
                        var simplificationFactor = param.SimplificationFactor.ToString(CultureInfo.InvariantCulture);
                        var bandingStyle = param.BandingStyle.ToString();
                        var historicTrafficTimeBucketOption = param.HistoricTrafficTimeBucketOption.ToString();
                        // Ambient speed is sent only when both it and the max offroad distance are
                        // real numbers; with the defaults it is "15".
                        var defaultAmbientSpeed = double.IsNaN(param.DefaultAmbientSpeed) || maxOffroadDistance == null ? null : param.DefaultAmbientSpeed.ToString(CultureInfo.InvariantCulture);
                        var ambientSpeedUnit = defaultAmbientSpeed == null ? null : param.AmbientSpeedUnit.GetAttribute<Model.ApiInputAttribute>()?.Input;
                        // Invariant formatting keeps a decimal point. For example, X -73.98, Y
                        // 40.75 with "epsg:4326" gives "-73.98,40.75,epsg:4326".
                        var pointInput = FormattableString.Invariant($"{point.X},{point.Y},{param.DestinationSrs}");
                        // This stays null unless param is one of the two derived types, and it is
                        // invoked unconditionally below. Callers must therefore pass a
                        // DriveTimeByDistanceApiParam or a DriveTimeByTimeApiParam.
                        Action<IEnumerable<double>> callApi = null;

                        if (param is DriveTimeByDistanceApiParam apiParam)
                        {
                            // API Call - by distance
                            callApi = (cost) =>
                            {
                                // Values are joined with commas, so [5, 10.5] becomes "5,10.5".
                                var costString = string.Join(",", cost.Select(d => d.ToString(CultureInfo.InvariantCulture)));
                                var distanceUnit = apiParam.DistanceUnit.GetAttribute<Model.ApiInputAttribute>()?.Input;

                                Costs costs;

                                // Only the Spatial Server wrapper's extended call accepts the
                                // default ambient speed and its unit. The interface call below
                                // omits them, so LiApi never receives these two values.
                                if (apiServiceEndpoint is SpatialServerTravelBoundaryServiceApi spatialServiceWrapper)
                                {
                                    costs = spatialServiceWrapper.GetTravelBoundaryByDistanceWithHttpInfoEx(
                                        costString,
                                        pointInput,
                                        null,
                                        distanceUnit,
                                        commuteMode,
                                        null,
                                        maxOffroadDistance,
                                        maxOffroadDistanceUnit,
                                        destinationSrs,
                                        majorRoads,
                                        returnHoles,
                                        returnIslands,
                                        simplificationFactor,
                                        bandingStyle,
                                        historicTrafficTimeBucketOption,
                                        defaultAmbientSpeed,
                                        ambientSpeedUnit)?.Data?.TravelBoundary?.Costs;
                                }
                                else
                                {
                                    costs = apiServiceEndpoint.GetTravelBoundaryByDistanceWithHttpInfo(
                                        costString,
                                        pointInput,
                                        null,
                                        distanceUnit,
                                        commuteMode,
                                        null,
                                        maxOffroadDistance,
                                        maxOffroadDistanceUnit,
                                        destinationSrs,
                                        majorRoads,
                                        returnHoles,
                                        returnIslands,
                                        simplificationFactor,
                                        bandingStyle,
                                        historicTrafficTimeBucketOption).Data?.TravelBoundary?.Costs;
                                }

                                if (costs != null)
                                {
                                    // Drops null entries and entries whose cost value is null
                                    // before adding the rest.
                                    boundaryResponse.AddRange(costs.Where(c => c?._Cost != null));
                                }
                            };
                        }
                        else if (param is DriveTimeByTimeApiParam timeApiParam)
                        {
                            // API Call - by time
                            callApi = (cost) =>
                            {
                                var costString = string.Join(",", cost.Select(d => d.ToString(CultureInfo.InvariantCulture)));
                                // The same attribute lookup as the distance branch, applied to the
                                // TimeUnit enum.
                                var timeUnit = timeApiParam.TimeUnit.GetAttribute<Model.ApiInputAttribute>()?.Input;

                                Costs costs;

                                if (apiServiceEndpoint is SpatialServerTravelBoundaryServiceApi spatialServiceWrapper)
                                {
                                    costs = spatialServiceWrapper.GetTravelBoundaryByTimeWithHttpInfoEx(
                                        costString,
                                        pointInput,
                                        null,
                                        timeUnit,
                                        commuteMode,
                                        null,
                                        maxOffroadDistance,
                                        maxOffroadDistanceUnit,
                                        destinationSrs,
                                        majorRoads,
                                        returnHoles,
                                        returnIslands,
                                        simplificationFactor,
                                        bandingStyle,
                                        historicTrafficTimeBucketOption,
                                        defaultAmbientSpeed,
                                        ambientSpeedUnit)?.Data?.TravelBoundary?.Costs;
                                }
                                else
                                {
                                    costs = apiServiceEndpoint.GetTravelBoundaryByTimeWithHttpInfo(
                                        costString,
                                        pointInput,
                                        null,
                                        timeUnit,
                                        commuteMode,
                                        null,
                                        maxOffroadDistance,
                                        maxOffroadDistanceUnit,
                                        destinationSrs,
                                        majorRoads,
                                        returnHoles,
                                        returnIslands,
                                        simplificationFactor,
                                        bandingStyle,
                                        historicTrafficTimeBucketOption)?.Data?.TravelBoundary?.Costs;
                                }

                                if (costs != null)
                                {
                                    boundaryResponse.AddRange(costs.Where(c => c?._Cost != null));
                                }
                            };
                        }

                        // NaN entries are skipped, and LiApi keeps only the first three remaining
                        // values. For example, [5, NaN, 10, 15, 20] sends "5,10,15" to LiApi but
                        // "5,10,15,20" to Spatial Server.
                        var validCosts = param.Cost.Where(d => !double.IsNaN(d)).Take(this.ServiceType == ServiceType.LiApi ? 3 : param.Cost.Count);

                        // Exactly one request is made for all the selected costs.
                        callApi(validCosts);
                    }

                    // Resetting the flag after success or a skipped call ends the loop. Because
                    // the retry is signalled by setting refreshToken only inside the catch block,
                    // a repeated expiry error is rethrown instead of looping forever.
                    refreshToken = false;
                }
                catch (ApiException e)
                {
                    // The error is found by text in the message. An expired token gets exactly one
                    // retry with a new token; if the error comes again, it reaches the caller.
                    if (e.Message.Contains(AccessTokenExpiredErrorCode) && !refreshToken)
                    {
                        // Get a new access token
                        refreshToken = true;
                    }
                    else if (e.Message.Contains(OutOfCreditsErrorCode))
                    {
                        // Keeps the error code but replaces the server message with the localized
                        // out-of-credits text.
                        throw new ApiException(e.ErrorCode, Resources.OutOfCredits_Exception_String);
                    }
                    else
                    {
                        // A bare throw keeps the original stack trace.
                        throw;
                    }
                }
            } while (refreshToken);

            // Holds the costs from the single successful call, or nothing when the mode had no
            // endpoint.
            return boundaryResponse;
        }

        #endregion Member Functions
    }
}
