/*
 * Request and response shapes for v5. The auth types extend the v7 ones, so any field on the v7
 * auth request or response also appears in v5.
 */
using System;
using SecondOpinion.DataModel;

// The v5 request and response containers, members as the v5 controllers use them.
namespace SecondOpinion.RESTApi.v5.CRACRequest
{
    public class AuthRequest : v7.CRACRequest.AuthRequest
    {
    }

    public class PatientRequest
    {
        public int ParentSiteID { get; set; }
        public string SOSrcSiteID { get; set; }
        public string SOSrcSiteName { get; set; }
        public string SOClientFolderID { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }
    }
}

namespace SecondOpinion.RESTApi.v5.CRACResponse
{
    public class AuthResponse : v7.CRACResponse.AuthResponse
    {
        /// <summary>
        /// HitServer is the one field v5 adds to the v7 auth response.
        /// </summary>
        public bool HitServer { get; set; }
    }

    public class PatientResponse : v1.CRACResponse.PatientResponse
    {
        public PatientResponse(Patient p) : base(p) { }
    }
}

namespace SecondOpinion.RESTApi.v5.CRACModels
{
}
