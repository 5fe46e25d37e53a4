/*
 * Request and response shapes for the v10 calls: the responses derive from aResponse and take the
 * HTTP status in their constructors, and site lists reuse the v1 site shape.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using SecondOpinion.DataModel;

// The v10 request and response containers, members as the v9 and v10 controllers use them.
namespace SecondOpinion.RESTApi.v10.CRACRequest
{
    public class UserJWTAuthRequest
    {
        public string AppDeveloperKey { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class AssignDeviceRequest
    {
        /// <summary>
        /// The token travels in the request body alongside the patient and serial number.
        /// </summary>
        public string UserJWTToken { get; set; }
        public int PatientId { get; set; }
        public string SerialNumber { get; set; }
    }
}

namespace SecondOpinion.RESTApi.v10.CRACResponse
{
    public class UserJWTAuthResponse : aResponse
    {
        public string JWTToken { get; set; }

        public UserJWTAuthResponse(HttpStatusCode returnStatus) : base(returnStatus) { }
    }

    public class SitesResponse : aResponse
    {
        public List<v1.CRACResponse.SiteResponse> Sites { get; set; }

        public SitesResponse(HttpStatusCode returnStatus, List<Site> sites) : base(returnStatus)
        {
            // A null site list stays null rather than becoming empty. Each site is converted
            // through the v1 SiteResponse.
            Sites = sites == null ? null : sites.Select(s => new v1.CRACResponse.SiteResponse(s)).ToList();
        }
    }

    /// <summary>
    /// The device as found or assigned; with no device only the status is sent.
    /// </summary>
    public class DeviceResponse : aResponse
    {
        public bool IsSuccess { get; set; }
        public int VitalDeviceID { get; set; }
        public string SerialNumber { get; set; }
        public int PatientID { get; set; }

        public DeviceResponse(HttpStatusCode returnStatus, VitalDevice device) : base(returnStatus)
        {
            // IsSuccess follows the status alone. A 404 with a device reports false, and OK with a
            // null device reports true with zero ids and a null serial.
            IsSuccess = returnStatus == HttpStatusCode.OK;
            if (device != null)
            {
                VitalDeviceID = device.VitalDeviceID;
                SerialNumber = device.SerialNumber;
                // A device with no patient reports PatientID 0.
                PatientID = device.Patient == null ? 0 : device.Patient.PatientID;
            }
        }
    }
}

namespace SecondOpinion.RESTApi.v10.Models
{
}
