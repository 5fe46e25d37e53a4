/*
 * Request and response shapes for the v3 auth, site and user calls. The site and user responses
 * are the v1 shapes under v3 names, built by passing the entity to the v1 constructor.
 */
using SecondOpinion.DataModel;

// The v3 request and response containers, members as the v3 controllers use them.
namespace SecondOpinion.RESTApi.v3.CRACRequest
{
    public class AuthRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string AppDeveloperKey { get; set; }
    }

    public class SiteRequest
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Password { get; set; }
        public string PhoneNumber { get; set; }
        public string PPPlusSiteID { get; set; }
        public string NPI { get; set; }
    }

    public class UserRequest
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string PPPlusUserID { get; set; }
        public int SiteID { get; set; }
    }
}

namespace SecondOpinion.RESTApi.v3.CRACResponse
{
    /// <summary>
    /// It does not derive from aResponse, so it has no status constructor and carries only the
    /// token and user id.
    /// </summary>
    public class AuthResponse
    {
        public string AuthToken { get; set; }
        public int UserID { get; set; }
    }

    /// <summary>
    /// It adds nothing to the v1 shape, so v3 clients receive the same site fields as v1 ones.
    /// </summary>
    public class SiteResponse : v1.CRACResponse.SiteResponse
    {
        public SiteResponse(Site s) : base(s) { }
    }

    public class UserResponse : v1.CRACResponse.UserResponse
    {
        public UserResponse(User u) : base(u) { }
    }

    public class WebTokenResponse
    {
        public string WebToken { get; set; }
    }
}
