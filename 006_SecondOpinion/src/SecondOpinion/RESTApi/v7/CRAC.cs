/*
 * Request and response shapes for v7 auth and the TS42B reading upload. The v5 auth types derive
 * from these, so changing them changes v5 too.
 */
using System.Net;

// The v7 request and response containers, members as the v7 controllers use them.
namespace SecondOpinion.RESTApi.v7.CRACRequest
{
    public class AuthRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string DeviceId { get; set; }
        public string AppDeveloperKey { get; set; }
    }

    public class IndieHealthTS42BRequest
    {
        public string AppDeveloperKey { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// CaptureDateTime arrives as text, not DateTime, so binding the request does not check it
        /// as a date.
        /// </summary>
        public string CaptureDateTime { get; set; }
        public double Value { get; set; }
        public string Unit { get; set; }
    }
}

namespace SecondOpinion.RESTApi.v7.CRACResponse
{
    public class AuthResponse
    {
        public int UserID { get; set; }
        public string AuthToken { get; set; }
        public bool IsPatient { get; set; }
        public int PatientID { get; set; }
        public string PatientFirstname { get; set; }
        public string PatientLastname { get; set; }
        public string PatientVisibleId { get; set; }
    }

    /// <summary>
    /// It carries only the status; none of the reading is echoed back.
    /// </summary>
    public class IndieHealthTS42BResponse : aResponse
    {
        public IndieHealthTS42BResponse(HttpStatusCode returnStatus) : base(returnStatus) { }
    }
}
