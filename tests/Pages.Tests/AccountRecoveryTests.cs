using System;
using System.Linq;
using System.Web.UI.WebControls;
using SecondOpinion;
using Xunit;

namespace Pages.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// Opens accountrecovery.aspx with a reset token created at the given time; returns the
        /// page's token state and the user name it shows.
        /// </summary>
        public static string AccountRecovery(string userName, string tokenCreated)
        {
            User user = AddUser(userName, "siteuser");
            // "N" gives 32 hex digits with no dashes, safe in a query string.
            string token = Guid.NewGuid().ToString("N");
            using (var uow = new UnitOfWorkScope())
            {
                var u = uow.DbContext.Users.Single(x => x.UserID == user.UserID);
                u.resetToken = token;
                // Run passes strings, so the time travels in round-trip "o" format and parses back
                // exactly.
                u.resetTokenCreatedDt = DateTime.Parse(tokenCreated);
                uow.SaveChanges();
            }
            // No user is passed: the page is opened without signing in.
            var ctx = Web.Context("accountrecovery.aspx", "resetToken=" + token);
            var page = Web.Page<accountrecovery>();
            Web.Process(page, ctx);
            // hfIsValidToken is "1" or "0"; the user name stays empty when the token is refused.
            return Web.Field<HiddenField>(page, "hfIsValidToken").Value + "|" + Web.Field<TextBox>(page, "txtPRUsername").Text;
        }
    }

    public class AccountRecoveryHost : SiteHost { public AccountRecoveryHost() : base("so_test_pages_recovery") { } }

    public class AccountRecoveryTests : IClassFixture<AccountRecoveryHost>
    {
        readonly AccountRecoveryHost _Site;
        public AccountRecoveryTests(AccountRecoveryHost site) { _Site = site; }

        [Fact]
        public void TokenFromTodayOpensTheResetForTheUser()
        {
            // This token and the one in the next test are only two minutes apart, yet only today's
            // is valid, so expiry goes by calendar day.
            Assert.Equal("1|alice", _Site.Run("AccountRecovery", "alice", DateTime.Now.Date.AddMinutes(1).ToString("o")));
        }

        [Fact]
        public void TokenFromYesterdayHasExpired()
        {
            Assert.Equal("0|", _Site.Run("AccountRecovery", "bob", DateTime.Now.Date.AddMinutes(-1).ToString("o")));
        }
    }
}
