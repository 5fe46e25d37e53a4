using SecondOpinion.DataModel;

// The v4 request and response containers, members as the v4 controllers use them.
namespace SecondOpinion.RESTApi.v4.CRACRequest
{
    public class AuthRequest : v5.CRACRequest.AuthRequest
    {
    }
}

namespace SecondOpinion.RESTApi.v4.CRACResponse
{
    public class AuthResponse : v5.CRACResponse.AuthResponse
    {
        public bool IsBotswanaUser { get; set; }
    }

    public class PatientResponse : v1.CRACResponse.PatientResponse
    {
        public PatientResponse(Patient p) : base(p) { }
    }
}
