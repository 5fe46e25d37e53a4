using System.Linq;
using SecondOpinion.DataModel;
using SecondOpinion.RESTApi.v10.SOJWT;

namespace SecondOpinion.RESTApi.v10
{
    /// <summary>
    /// Checks the JWTs that v9 JWTAuth (system) and v10 UserJWTAuth (user) hand out: the issuer
    /// names an application, the key of one application of that name must have signed the token,
    /// and the token must not have expired.
    /// </summary>
    public static class CRAM
    {
        public class SystemJWTTokenInfo
        {
            public RstAppDeveloper AppDeveloper { get; set; }
        }

        public class UserJWTTokenInfo : SystemJWTTokenInfo
        {
            public User AuhorizedUser { get; set; }
        }

        public static SystemJWTTokenInfo GetSystemJWTTokenInfo(string token, UnitOfWorkScope scope)
        {
            var payload = string.IsNullOrEmpty(token) ? null : HS256.ReadPayload(token);
            if (payload == null)
                return null;
            string appName = (string)payload["iss"];
            var appDeveloper = scope.DbContext.RstAppDevelopers.Where(x => x.AppName == appName).ToList().FirstOrDefault(x => HS256.IsValid(token, x.AppDeveloperKey));
            if (appDeveloper == null)
                return null;
            return new SystemJWTTokenInfo { AppDeveloper = appDeveloper };
        }

        public static UserJWTTokenInfo GetUserJWTTokenInfo(string token, UnitOfWorkScope scope)
        {
            var systemInfo = GetSystemJWTTokenInfo(token, scope);
            if (systemInfo == null)
                return null;
            int userID = (int?)HS256.ReadPayload(token)["AuthenticatedUserID"] ?? 0;
            var user = scope.DbContext.Users.Where(u => u.UserID == userID).FirstOrDefault();
            if (user == null)
                return null;
            return new UserJWTTokenInfo { AppDeveloper = systemInfo.AppDeveloper, AuhorizedUser = user };
        }
    }
}
