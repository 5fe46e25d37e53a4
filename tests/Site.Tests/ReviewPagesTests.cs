using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Site.Tests
{
    /// <summary>
    /// The review workspace, status manager, multi-image annotation and peer review
    /// pages open for a signed-in staff user (admin, through bStrap/signin.aspx) and show what their
    /// code writes; the workspace opens a site in a tab of its own.
    /// </summary>
    [Collection("Site")]
    public class ReviewPagesTests : SiteSession
    {
        [Fact]
        public void ReviewPagesOpen()
        {
            SignIn("admin", SiteFixture.Password, "bStrap/signin.aspx").Close();
            var pages = new[,]
            {
                { "reviewex.aspx", "Demo Site</a>" },
                { "MultiImageAnn/MVA.aspx", "Version 0." },
                { "PeerReviewViewPage.aspx?id=987654", "The peer review could not be found, or you do not have access to it." },
                { "PeerReviewViewPage.aspx", "A valid peer review was not specified." },
                { "CommCenter/PeerReviewAssignmentsPage.aspx", "praToken = '1:" },
                { "CommCenter/PeerReviewAssignmentsPage.aspx?peerReviewID=987654", "You do not have permission to manage assignments for this peer review." },
                { "CommCenter/PeerReviewImagesPage.aspx?documentid=987654", "The source document could not be found." },
            };
            for (int i = 0; i < pages.GetLength(0); i++)
            {
                var response = Send(pages[i, 0]);
                Assert.True(HttpStatusCode.OK == response.StatusCode, pages[i, 0] + ": " + response.StatusCode);
                Assert.Contains(pages[i, 1], Text(response));
            }

            // The status manager writes the date it was opened (without tn it lists nothing: the
            // seeded ReviewBar setting is empty, so no review bar control can be loaded).
            var status = Send("statusmanager_form.aspx");
            Assert.Equal(HttpStatusCode.OK, status.StatusCode);
            Assert.Matches("hidDateOpened\" value=\"[^\"]+\"", Text(status));

            // The assignment picker's catalogue web method answers with the seeded sites.
            string picker = Text(Send("CommCenter/PeerReviewAssignmentsPage.aspx"));
            string token = Regex.Match(picker, "praToken = '([^']+)'").Groups[1].Value;
            string catalog = Text(Send("CommCenter/PeerReviewAssignmentsPage.aspx/GetAssignmentCatalog", "POST",
                "{\"requestToken\":\"" + token + "\",\"peerReviewID\":0}", "application/json; charset=utf-8"));
            Assert.Contains("\"Success\":true", catalog);
            Assert.Contains("\"Name\":\"Demo Site\"", catalog);

            // Clicking a site in the workspace's object list opens the site in a new tab.
            string review = Text(Send("reviewex.aspx"));
            string link = Regex.Match(review, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">Demo Site<").Groups[1].Value;
            string form = Regex.Replace(HiddenFields(review), "__EVENT(TARGET|ARGUMENT)=[^&]*&", "");
            string tab = Text(Send("reviewex.aspx", "POST", form + "__EVENTTARGET=" + WebUtility.UrlEncode(link) + "&__EVENTARGUMENT="));
            Assert.Contains("Site: Demo Site", tab);
        }
    }
}
