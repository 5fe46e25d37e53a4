/*
 * Runs sign-in scenarios against the web service; the tests call them by name through a shared
 * host fixture and compare their pipe-joined answer strings. LoginUser stores a user whose
 * password hash is built from a fresh salt, calls loginUser through Service(null), then checks
 * whether the session's UserID matches that user. CurrentUser stores a patient linked to a patient
 * account and calls GetCurrentUser with or without that account signed in.
 */
using System;
using System.Linq;
using System.Web;
using SecondOpinion;
using Xunit;

namespace WebService.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// loginUser with the given password for a user stored with the site's salted hash;
        /// returns the answer and the session's UserID against the user's.
        /// </summary>
        public static string LoginUser(string password)
        {
            User user = Add<User>((u, db) =>
            {
                u.UserName = "carol";
                u.FirstName = "Carol";
                u.LastName = "Smith";
                u.Email = "carol@example.test";
                u.Roles = "siteuser";
                u.Status = "Active";
                u.PasswordSalt = LanraZo.Util.Util.CreatePasswordSalt();
                // The hash is built from the salt, so the salt must be set first; "Secret#123" is
                // the password the passing test sends.
                u.Password = LanraZo.Util.Util.CreateHashedPassword(u.PasswordSalt, "Secret#123");
                u.CreatedDt = u.UpdatedDt = DateTime.Now;
            });
            var ws = Service(null);
            // The username must match the stored UserName "carol" for the right password to
            // succeed.
            string answer = ws.loginUser(new SecondOpinion.ws.utility.loginUserClassRequest { username = "carol", password = password, siteID = -1 });
            // The static Equals compares the boxed session value, so a missing session entry
            // (null) yields "none" rather than throwing.
            return answer + "|" + (Equals(HttpContext.Current.Session["UserID"], user.UserID) ? "session" : "none");
        }

        /// <summary>
        /// GetCurrentUser for a signed-in patient user, or with no one signed in.
        /// </summary>
        public static string CurrentUser(string signedIn)
        {
            User user = AddUser("pat" + Guid.NewGuid().ToString("N").Substring(0, 6), "patientuser");
            Site site = AddSite("Clinic");
            Patient patient = Add<Patient>((p, db) =>
            {
                p.FirstName = "Pat";
                p.LastName = "Ient";
                p.VisibleID = "P1";
                p.Site = db.Sites.Single(s => s.SiteID == site.SiteID);
                // This link gives the patient whose id the signed-in test expects back as
                // UserPatientID.
                p.PatientUser = db.Users.Single(u => u.UserID == user.UserID);
                p.CreatedDt = p.UpdatedDt = DateTime.Now;
            });
            var r = Service(signedIn == "yes" ? user : null).GetCurrentUser();
            // Only the first error's message is returned, which the unauthenticated test matches
            // exactly.
            return r.HasError
                ? "error " + r.Errors[0].Message
                : r.Role + "|" + (r.UserID == user.UserID) + "|" + (r.UserPatientID == patient.PatientID);
        }
    }

    /// <summary>
    /// Each host passes its own database name, distinct from the records, uploads and vitals hosts.
    /// </summary>
    public class SignInHost : WsHost { public SignInHost() : base("so_test_ws_signin") { } }

    public class SignInTests : IClassFixture<SignInHost>
    {
        readonly SignInHost _Site;
        public SignInTests(SignInHost site) { _Site = site; }

        [Fact]
        public void RightPasswordSignsTheUserIn()
        {
            Assert.Equal("true|session", _Site.Run("LoginUser", "Secret#123"));
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            // A refused login gives an empty answer, so the string starts with the separator.
            Assert.Equal("|none", _Site.Run("LoginUser", "wrong"));
        }

        [Fact]
        public void CurrentUserIsThePatientUserOfTheSession()
        {
            Assert.Equal("patientuser|True|True", _Site.Run("CurrentUser", "yes"));
        }

        [Fact]
        public void CurrentUserNeedsASignedInUser()
        {
            Assert.Equal("error User is not authenticated.", _Site.Run("CurrentUser", "no"));
        }
    }
}
