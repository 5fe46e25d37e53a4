/*
 * Request and response shapes for the v9 token and patient-list calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using SecondOpinion.DataModel;

// The v9 request and response containers, members as the v9 controllers use them.
namespace SecondOpinion.RESTApi.v9.CRACRequest
{
    public class JWTAuthRequest
    {
        public string APIKey { get; set; }
        public string APISecret { get; set; }
    }
}

namespace SecondOpinion.RESTApi.v9.CRACResponse
{
    public class JWTAuthResponse : aResponse
    {
        public string JWTToken { get; set; }

        public JWTAuthResponse(HttpStatusCode returnStatus) : base(returnStatus) { }
    }

    public class PatientsResponse : aResponse
    {
        public List<v1.CRACResponse.PatientResponse> Patients { get; set; }

        public PatientsResponse(HttpStatusCode returnStatus, List<Patient> patients) : base(returnStatus)
        {
            // A null list stays null rather than becoming empty. Each patient goes through the v1
            // PatientResponse.
            Patients = patients == null ? null : patients.Select(p => new v1.CRACResponse.PatientResponse(p)).ToList();
        }
    }
}
