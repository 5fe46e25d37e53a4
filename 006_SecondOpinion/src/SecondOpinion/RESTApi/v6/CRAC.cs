/*
 * Request and response shapes for the v6 patient and specialist calls. Each request carries its
 * AuthToken in the body, and the responses wrap the v1 patient and user shapes.
 */
using System.Net;
using SecondOpinion.DataModel;

// The v6 request and response containers, members as the v6 controllers use them.
namespace SecondOpinion.RESTApi.v6.CRACRequest
{
    public class PatientRequest
    {
        public string AuthToken { get; set; }
        public int PatientID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Gender { get; set; }
        public string DOB { get; set; }
        public string VisibleID { get; set; }
        public string SiteName { get; set; }
    }

    public class SpecialistRequest
    {
        public string AuthToken { get; set; }
        public string DaltavioUserID { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string SiteName { get; set; }
    }
}

namespace SecondOpinion.RESTApi.v6.CRACResponse
{
    public class PatientResponse : aResponse
    {
        public v1.CRACResponse.PatientResponse Patient { get; set; }

        /// <summary>
        /// This is the status-only form: Patient stays null, for replies with no patient to return.
        /// </summary>
        public PatientResponse(HttpStatusCode returnStatus) : base(returnStatus) { }

        /// <summary>
        /// This form always sends OK, so a failure needs the status-only constructor.
        /// </summary>
        public PatientResponse(Patient p) : base(HttpStatusCode.OK)
        {
            Patient = new v1.CRACResponse.PatientResponse(p);
        }
    }

    public class SpecialistResponse
    {
        public int DoctorID { get; set; }
        public v1.CRACResponse.UserResponse User { get; set; }

        /// <summary>
        /// It reads d.DoctorID and d.User, so d must not be null.
        /// </summary>
        public SpecialistResponse(Doctor d)
        {
            DoctorID = d.DoctorID;
            User = new v1.CRACResponse.UserResponse(d.User);
        }
    }
}
