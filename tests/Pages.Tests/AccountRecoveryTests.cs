using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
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
            string token = Guid.NewGuid().ToString("N");
            using (var uow = new UnitOfWorkScope())
            {
                var u = uow.DbContext.Users.Single(x => x.UserID == user.UserID);
                u.resetToken = token;
                u.resetTokenCreatedDt = DateTime.Parse(tokenCreated);
                uow.SaveChanges();
            }
            var ctx = Web.Context("accountrecovery.aspx", "resetToken=" + token);
            var page = Web.Page<accountrecovery>();
            Web.Process(page, ctx);
            return Web.Field<HiddenField>(page, "hfIsValidToken").Value + "|" + Web.Field<TextBox>(page, "txtPRUsername").Text;
        }

        /// <summary>
        /// forgotPassword for the user through the web service, from a request under the test's
        /// own host name; returns the link of the e-mail sent (received on the settings' SMTP
        /// port), with the configured site address as SITE/ and the user's token as TOKEN.
        /// </summary>
        public static string ForgotPasswordLink(string userName)
        {
            User user = AddUser(userName, "siteuser");
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(ConfigurationManager.AppSettings["SMTPPort"]));
            listener.Start();
            var mail = new StringBuilder();
            var receiver = new Thread(() => ReceiveMail(listener, mail));
            receiver.Start();
            Web.Context("ws/utility.asmx");
            new SecondOpinion.ws.utility().accountRecovery(new SecondOpinion.ws.utility.accountRecoveryClassRequest { Type = "forgotPassword", Username = userName });
            receiver.Join(30000);
            listener.Stop();
            string token;
            using (var uow = new UnitOfWorkScope())
                token = uow.DbContext.Users.Single(u => u.UserID == user.UserID).resetToken;
            // The text part is quoted-printable: soft line breaks, and "=" written as "=3D".
            string text = mail.ToString().Replace("=\n", "").Replace("=3D", "=");
            int at = text.IndexOf("link: ");
            string link = at < 0 ? "no mail" : text.Substring(at + 6).Split('\n')[0];
            return link.Replace(SecondOpinion.services.BaseSOService.ServerURL, "SITE/").Replace(token, "TOKEN");
        }

        /// <summary>
        /// Answers one SMTP session on the listener and keeps the lines of its message.
        /// </summary>
        static void ReceiveMail(TcpListener listener, StringBuilder mail)
        {
            try
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    var reader = new StreamReader(stream);
                    var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" };
                    writer.WriteLine("220 test");
                    bool data = false;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (data && line == ".") { data = false; writer.WriteLine("250 ok"); }
                        else if (data) mail.Append(line).Append('\n');
                        else if (line.StartsWith("DATA")) { data = true; writer.WriteLine("354 go on"); }
                        else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                        else writer.WriteLine("250 ok");
                    }
                }
            }
            catch (Exception) { }
        }
    }

    public class AccountRecoveryHost : SiteHost
    {
        public AccountRecoveryHost() : base("so_test_pages_recovery", SmtpSettings()) { }

        /// <summary>
        /// The settings an e-mail is sent with, to a free local port.
        /// </summary>
        static string SmtpSettings()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            return @"<add key=""SMTPHost"" value=""127.0.0.1"" /><add key=""SMTPPort"" value=""" + port + @""" />
    <add key=""SMTPUsername"" value=""noreply@secondopinion.test"" /><add key=""SMTPSubject"" value=""SecondOpinion"" />
    <add key=""SMTPEncryptedPassword"" value=""SghRvRGK/uY5fb7q6Izxc2uuYkCz0q7NxIe1IQoEhYqWLDR8clApC38CKwmxskNw0H/LPYyDLmJKb7l+0JsVVg=="" />";
        }
    }

    public class AccountRecoveryTests : IClassFixture<AccountRecoveryHost>
    {
        readonly AccountRecoveryHost _Site;
        public AccountRecoveryTests(AccountRecoveryHost site) { _Site = site; }

        [Fact]
        public void TokenFromTodayOpensTheResetForTheUser()
        {
            Assert.Equal("1|alice", _Site.Run("AccountRecovery", "alice", DateTime.Now.Date.AddMinutes(1).ToString("o")));
        }

        [Fact]
        public void TokenFromYesterdayHasExpired()
        {
            Assert.Equal("0|", _Site.Run("AccountRecovery", "bob", DateTime.Now.Date.AddMinutes(-1).ToString("o")));
        }

        [Fact]
        public void ResetLinkUsesTheConfiguredSiteAddress()
        {
            Assert.Equal("SITE/accountrecovery.aspx?resetToken=TOKEN", _Site.Run("ForgotPasswordLink", "carl"));
        }
    }
}
