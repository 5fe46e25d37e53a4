/*
 * Checks who may sign or deny a compliance form through the web service. AddComplianceForm stores
 * a document type and an active form for a user, and AddComplianceOfficer marks a user as officer.
 * The SignCompliance and DenyCompliance scenarios call the service as the form's owner, an officer
 * or another user. Each scenario returns the service answer, the form's transaction actions from
 * Actions and one stored field, joined with '|'. ComplianceTests compares these strings with
 * literals through the shared ComplianceHost.
 */
using System;
using System.Linq;
using SecondOpinion;
using Xunit;
using Ws = SecondOpinion.ws.utility;

namespace WebService.Tests
{
    public static partial class Scenarios
    {
        static ComplianceForm AddComplianceForm(User owner)
        {
            // Each form gets a new document type of its own, with a fresh GUID.
            DocumentType type = Add<DocumentType>((t, db) =>
            {
                t.Name = "Confidentiality Agreement";
                t.GUID = Guid.NewGuid().ToString();
                t.ParentIDType = "User";
                t.CreatedDt = t.UpdatedDt = DateTime.Now;
            });
            // The owner and the document type are re-read from the context the callback receives
            // before being linked. The form starts active.
            return Add<ComplianceForm>((f, db) =>
            {
                f.User = db.Users.Single(u => u.UserID == owner.UserID);
                f.DocumentType = db.DocumentTypes.Single(t => t.DocumentTypeID == type.DocumentTypeID);
                f.IsActive = true;
                f.CreatedDt = f.LastNotificationSent = DateTime.Now;
            });
        }

        // A user the site counts as compliance officer (ComplianceOfficerAttr).
        static User AddComplianceOfficer(string userName)
        {
            User user = AddUser(userName, "siteadmin");
            // The officer flag is set in a separate UnitOfWorkScope after AddUser, and SaveChanges
            // runs before the scope closes, ahead of any service call.
            using (var uow = new UnitOfWorkScope())
            {
                uow.DbContext.Users.Single(u => u.UserID == user.UserID).ComplianceOfficerAttr = true;
                uow.SaveChanges();
            }
            return user;
        }

        static string Actions(ComplianceForm form)
        {
            // Comma-joins the Action of the form's transactions, ordered by
            // ComplianceFormTransactionID. With no transactions this is an empty string, which
            // gives the "||" in the refused cases.
            return string.Join(",", Load(db => db.ComplianceForms.Single(f => f.ComplianceID == form.ComplianceID).Transactions.OrderBy(t => t.ComplianceFormTransactionID).Select(t => t.Action).ToList()));
        }

        /// <summary>
        /// SignComplianceForm by the form's own user, by a compliance officer (who sets a new
        /// expiration date) or by another user; returns the answer, the recorded actions and the
        /// user's stored expiry.
        /// </summary>
        public static string SignCompliance(string by)
        {
            User owner = AddUser("f" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            // Every value of by other than "other" creates an officer, so "owner" runs create one
            // too without signing as it. "other" creates a plain siteadmin without the officer
            // flag.
            User officer = by == "other" ? AddUser("c" + Tag(), "siteadmin") : AddComplianceOfficer("c" + Guid.NewGuid().ToString("N").Substring(0, 6));
            ComplianceForm form = AddComplianceForm(owner);
            DateTime before = Load(db => db.Users.Single(u => u.UserID == owner.UserID).ExpirationDt);
            // Every caller sends the same NewExpirationDate. The tests expect only the officer's
            // signature to change the stored expiry.
            bool answer = Service(by == "owner" ? owner : officer).SignComplianceForm(new Ws.SignComplianceFormRequestClass { ComplianceFormId = form.ComplianceID, NewExpirationDate = "2030-06-30" });
            DateTime after = Load(db => db.Users.Single(u => u.UserID == owner.UserID).ExpirationDt);
            // The expiry shows as "unchanged" when it equals the value read before the call, and
            // otherwise as yyyy-MM-dd, e.g. "2030-06-30".
            return answer + "|" + Actions(form) + "|" + (after == before ? "unchanged" : after.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// DenyComplianceForm by an officer or by another user; returns the answer, the recorded
        /// action and whether the form is still active.
        /// </summary>
        public static string DenyCompliance(string by)
        {
            User owner = AddUser("d" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            User officer = by == "other" ? AddUser("o" + Tag(), "siteadmin") : AddComplianceOfficer("o" + Guid.NewGuid().ToString("N").Substring(0, 6));
            ComplianceForm form = AddComplianceForm(owner);
            bool answer = Service(officer).DenyComplianceForm(new Ws.SignComplianceFormRequestClass { ComplianceFormId = form.ComplianceID });
            // IsActive is read after the call. It is expected False after an officer's denial and
            // True when another user is refused.
            return answer + "|" + Actions(form) + "|" + Load(db => db.ComplianceForms.Single(f => f.ComplianceID == form.ComplianceID).IsActive);
        }
    }

    public class ComplianceHost : WsHost { public ComplianceHost() : base("so_test_ws_compliance") { } }

    public class ComplianceTests : IClassFixture<ComplianceHost>
    {
        readonly ComplianceHost _Site;
        public ComplianceTests(ComplianceHost site) { _Site = site; }

        [Fact]
        public void OfficerSignatureSetsTheNewExpiry()
        {
            Assert.Equal("True|SetComplianceOfficerSigned,UpdateUserExpiration|2030-06-30", _Site.Run("SignCompliance", "officer"));
        }

        [Fact]
        public void OwnSignatureLeavesTheExpiry()
        {
            Assert.Equal("True|SetUserSigned|unchanged", _Site.Run("SignCompliance", "owner"));
        }

        [Fact]
        public void DeniedFormIsDeactivated()
        {
            Assert.Equal("True|SetComplianceOfficerDenied|False", _Site.Run("DenyCompliance", "officer"));
        }

        [Fact]
        public void OtherUserCannotSignAsComplianceOfficer()
        {
            Assert.Equal("False||unchanged", _Site.Run("SignCompliance", "other"));
        }

        [Fact]
        public void OtherUserCannotDenyTheForm()
        {
            Assert.Equal("False||True", _Site.Run("DenyCompliance", "other"));
        }
    }
}
