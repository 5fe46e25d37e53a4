/*
 * Provides static helpers for the v1 REST layer. Auth maps a device token to its user when the
 * device record was updated within the last day. The site, comment, consultation and image helpers
 * turn referral-related entities into response objects. buildHTMLView downloads server-rendered
 * form pages over HTTP, strips them and joins them into one HTML string. Most helpers open their
 * own UnitOfWorkScope and finish enumerating inside it, so callers get complete lists. The HTML
 * builders read HttpContext.Current, so they need a current web request, and they pass the
 * caller's token on to each form page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Dynamic;

using System.IO;
using System.Net;
using System.Text.RegularExpressions;

using SecondOpinion.DataModel;
using SecondOpinion.Bus;

using System.Web.Http;

namespace SecondOpinion.RESTApi.v1
{
    #region Custom Types
    /// <summary>
    /// A stateless holder of static methods, so calls can come from any controller in any order.
    /// The only outside state touched is the bus session variable set by Auth and the current HTTP
    /// request read by the HTML builders.
    /// </summary>
    public static class CRAM
    {
        #region Auth
        /// <summary>
        /// Returns null for an empty token, an unknown token or an expired one; otherwise it
        /// returns the device's user. Lookup uses the caller's unit of work rather than a new
        /// scope, so the returned entity belongs to that context.
        /// </summary>
        public static User Auth(string AuthToken, UnitOfWorkScope unitOfWork)
        {
            if (string.IsNullOrEmpty(AuthToken)) { return null; }

            RstDevice rt = unitOfWork.DbContext.RstDevices.Where(d => d.AuthToken == AuthToken).FirstOrDefault();

            if (rt != null)
            {
                int tokenExpiryTimeInMinutes = 24 * 60; //one day
                // Despite its name this holds ticks, not minutes: 1440 minutes times 600,000,000
                // ticks per minute gives 864,000,000,000. Multiplying by the long TicksPerMinute
                // makes the product a long, so it does not overflow int.
                long passedMinutesSinceLastLogin = tokenExpiryTimeInMinutes * TimeSpan.TicksPerMinute;
                // A device updated 23 hours ago passes because its tick difference is below the
                // one-day limit. One updated 25 hours ago fails and falls through to return null.
                if ((DateTime.Now.Ticks - rt.UpdatedDt.Ticks) < passedMinutesSinceLastLogin)
                {
                    // This side effect runs only on a successful login, before the user is
                    // returned. It records the user's peer-review attribute in the session for
                    // code that runs later in the request.
                    SecondOpinionBus.Instance.SetSessionVar_UserHasPeerReviewAttr(rt.AuthorizedUser.PeerReviewAttr);
                    return rt.AuthorizedUser;
                }
            }

            return null;
        }
        #endregion

        #region Site Methods
        /// <summary>
        /// Flattens a site tree into a list: the top site (if requested), then its direct children,
        /// then each child's descendants depth-first. Union removes duplicates under Site's default
        /// equality, so a site reached twice appears once. With a null TopSite and includeTopSite
        /// true, the result is a list holding one null.
        /// </summary>
        public static IList<Site> sitesRecursive(Site TopSite, bool includeTopSite) {

            IList<Site> sites = new List<Site>();

            if (includeTopSite)
            {
                sites.Add(TopSite);
            }

            if (TopSite != null)
            {
                // Direct children are added here, ahead of any grandchildren, so each child's own
                // site comes before its subtree in the result.
                sites = sites.Union(TopSite.Sites).ToList();

                if (TopSite.Sites.Count() > 0)
                {
                    foreach (Site site in TopSite.Sites)
                    {
                        // Recursion passes false because each child was already added by the Union
                        // above. Each level builds a fresh list, so deep trees cost repeated
                        // copying.
                        sites = sites.Union(sitesRecursive(site, false)).ToList();
                    }
                }
            }

            return sites;
        }
        #endregion

        #region Comment Methods

        /// <summary>
        /// The three getComments overloads differ only in where the comment collection comes from.
        /// Each materialises the responses inside the scope so nothing is enumerated after the
        /// scope is disposed.
        /// </summary>
        public static IList<CRACResponse.CommentResponse> getComments(Referral r)
        {
            IList<CRACResponse.CommentResponse> comments = null;
            using ( new UnitOfWorkScope() )
            {
                comments = r.Comments.ToList().Select(c => new CRACResponse.CommentResponse(c)).ToList();
            }
            return comments;
        }

        public static IList<CRACResponse.CommentResponse> getComments(Consultation c)
        {
            IList<CRACResponse.CommentResponse> comments = null;
            using(new UnitOfWorkScope())
            {
                // Comments of a consultation live on its Document, so a consultation without a
                // Document throws here.
                comments = c.Document.Comments.ToList().Select(com => new CRACResponse.CommentResponse(com)).ToList();
            }
            return comments;
        }

        public static IList<CRACResponse.CommentResponse> getComments(Document d)
        {
            IList<CRACResponse.CommentResponse> comments = null;
            using (new UnitOfWorkScope())
            {
                comments = d.Comments.ToList().Select(com => new CRACResponse.CommentResponse(com)).ToList();
            }
            return comments;
        }
        

        #endregion

        #region Consultation
        /// <summary>
        /// Only consultations flagged Complete are returned. The token is handed to each response,
        /// unlike the comment and document responses, which take none.
        /// </summary>
        public static IList<CRACResponse.ConsultationResponse> getConsultations(Referral r, string AuthToken)
        {
            using (new UnitOfWorkScope())
            {
                return r.Consultations.ToList().Where(c => c.Complete).Select(c => new CRACResponse.ConsultationResponse(c, AuthToken)).ToList();
            }
        }
        #endregion

        #region Image Download
        /// <summary>
        /// Uses the same docIsImage test as ImageCount, so the list length always equals the count
        /// for the same referral data.
        /// </summary>
        public static IList<CRACResponse.DocumentResponse> ImageList(Referral r)
        {
            IList<CRACResponse.DocumentResponse> images = null;
            using (new UnitOfWorkScope())
            {
                images = r.Documents.ToList().Where(d => docIsImage(d)).Select(d => new CRACResponse.DocumentResponse(d)).ToList();
            }
            return images;
        }

        public static int ImageCount(Referral r)
        {
            int count = 0;
            using (new UnitOfWorkScope())
            {

                foreach(Document d in r.Documents)
                {
                    if (docIsImage(d))
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// A document counts as an image only when its type GUID is one of the three listed and its
        /// file extension is in the supported set. Any exception, such as a missing DocumentType or
        /// a null FileName, gives false rather than propagating.
        /// </summary>
        private static bool docIsImage(Document d)
        {
            try
            {
                string documentTypeGuid = d.DocumentType.GUID;
                if (documentTypeGuid == "bccb038e-8dd2-431a-aaad-99e125e352dc"
                    || documentTypeGuid == "e79ebfe1-080e-4c94-b9e1-de242919cc82"
                    || documentTypeGuid == "8796565b-dc2f-47ea-a1b9-3db50ea4af6a")
                {
                    // For example, "Scan.JPG" gives ".JPG", then ".jpg", then "jpg". A name
                    // without an extension gives "" and fails the check below.
                    string ext = Path.GetExtension(d.FileName).ToLower().Replace(".", "");
                    // supported ext for images
                    if (ext == "jpeg" || ext == "jpg" || ext == "sov" || ext == "gif" || ext == "png" || ext == "bmp" || ext == "tif" || ext == "tiff")
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }
        #endregion

        #region Html Doc
        /// <summary>
        /// Builds one HTML page for a referral. The referral form comes first, then forms for
        /// general notes, dermatology, X-ray, cervical cancer and oral health documents, in that
        /// fixed block order. Each page is fetched over HTTP and passed through the same regex and
        /// replacements, which drop script blocks, hidden inputs, self-closed link tags and
        /// whitespace runs. A failed download throws out of the method.
        /// </summary>
        public static string buildHTMLView(Referral r, string AuthToken)
        {
            string html = "";

            string url = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/")
                + "forms/referral-form.aspx?id=" + r.ReferralID.ToString()
                + "&tn=Referral_" + r.ReferralID.ToString()
                + "&WebView=true&AuthToken=" + AuthToken;
            using (WebClient webClient = new WebClient())
            {
                html = webClient.DownloadString(url);
                // Alternatives, in order: script elements written with a space after "script",
                // hidden input tags, self-closing link tags, and a whitespace character followed
                // by one or more spaces. Every match is deleted outright, not collapsed.
                Regex reg = new Regex(@"<script [^>]*>[\s\S]*?</script>|<input type=""hidden""[^>]*>[\s\S]*?|<link [^>]*[\s\S]/>|<link [^>]*[\s\S]*?/>|\s +");
                html = reg.Replace(html, "").Replace(Environment.NewLine, "").Replace("\r", "").Replace("<br /><br /><br />", "");
            }

            using (var uow = new UnitOfWorkScope())
            {
                // All documents are loaded and then filtered in memory. The Referral null check
                // comes first so that documents with no referral are skipped before ReferralID is
                // read.
                IList<Document> docs = uow.DbContext.Documents.ToList().Where(d => d.Referral != null && d.Referral.ReferralID == r.ReferralID && d.DocumentType.GUID == "2a26f878-0fe0-4653-83f0-a125f2df4607").ToList();
                foreach (Document doc in docs)
                {
                    url = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/")
                        + "forms/generalnotes-form.aspx?id=" + doc.DocumentID.ToString()
                        + "&tn=Document_" + doc.DocumentID.ToString()
                        + "&WebView=true&AuthToken=" + AuthToken;
                    using (WebClient webClient = new WebClient())
                    {
                        string generalNotesHtml = webClient.DownloadString(url);
                        Regex reg = new Regex(@"<script [^>]*>[\s\S]*?</script>|<input type=""hidden""[^>]*>[\s\S]*?|<link [^>]*[\s\S]/>|<link [^>]*[\s\S]*?/>|\s +");
                        generalNotesHtml = reg.Replace(generalNotesHtml, "").Replace(Environment.NewLine, "").Replace("\r", "").Replace("<br /><br /><br />", "");
                        // Each matching document's page is appended in the order the query returns
                        // them. Nothing separates the fragments except their own markup.
                        html = html + generalNotesHtml;
                    }
                }
            }

            using (var uow = new UnitOfWorkScope())
            {
                // This block and the three below repeat the general-notes pattern. Only the
                // document type GUID and the form page change.
                IList<Document> docs = uow.DbContext.Documents.ToList().Where(d => d.Referral != null && d.Referral.ReferralID == r.ReferralID && d.DocumentType.GUID == "f234a8c5-2cb1-4ea2-ba59-45a982a1f319").ToList();
                foreach (Document doc in docs)
                {
                    url = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/")
                        + "forms/Plugins/Dermatology/DermatologyForm.aspx?id=" + doc.DocumentID.ToString()
                        + "&tn=Document_" + doc.DocumentID.ToString()
                        + "&WebView=true&AuthToken=" + AuthToken;
                    using (WebClient webClient = new WebClient())
                    {
                        string plugInHtml = webClient.DownloadString(url);
                        Regex reg = new Regex(@"<script [^>]*>[\s\S]*?</script>|<input type=""hidden""[^>]*>[\s\S]*?|<link [^>]*[\s\S]/>|<link [^>]*[\s\S]*?/>|\s +");
                        plugInHtml = reg.Replace(plugInHtml, "").Replace(Environment.NewLine, "").Replace("\r", "").Replace("<br /><br /><br />", "");
                        html = html + plugInHtml;
                    }
                }
            }

            using (var uow = new UnitOfWorkScope())
            {
                IList<Document> docs = uow.DbContext.Documents.ToList().Where(d => d.Referral != null && d.Referral.ReferralID == r.ReferralID && d.DocumentType.GUID == "259dd4e2-d508-4b84-87b5-c201c20c0094").ToList();
                foreach (Document doc in docs)
                {
                    url = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/")
                        + "forms/Plugins/XRay/XRayForm.aspx?id=" + doc.DocumentID.ToString()
                        + "&tn=Document_" + doc.DocumentID.ToString()
                        + "&WebView=true&AuthToken=" + AuthToken;
                    using (WebClient webClient = new WebClient())
                    {
                        string plugInHtml = webClient.DownloadString(url);
                        Regex reg = new Regex(@"<script [^>]*>[\s\S]*?</script>|<input type=""hidden""[^>]*>[\s\S]*?|<link [^>]*[\s\S]/>|<link [^>]*[\s\S]*?/>|\s +");
                        plugInHtml = reg.Replace(plugInHtml, "").Replace(Environment.NewLine, "").Replace("\r", "").Replace("<br /><br /><br />", "");
                        html = html + plugInHtml;
                    }
                }
            }

            using (var uow = new UnitOfWorkScope())
            {
                IList<Document> docs = uow.DbContext.Documents.ToList().Where(d => d.Referral != null && d.Referral.ReferralID == r.ReferralID && d.DocumentType.GUID == "cea4d8c1-d294-424b-9cb1-a4bab2146b8e").ToList();
                foreach (Document doc in docs)
                {
                    url = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/")
                        + "forms/Plugins/CervicalCancer/CervicalCancerForm.aspx?id=" + doc.DocumentID.ToString()
                        + "&tn=Document_" + doc.DocumentID.ToString()
                        + "&WebView=true&AuthToken=" + AuthToken;
                    using (WebClient webClient = new WebClient())
                    {
                        string plugInHtml = webClient.DownloadString(url);
                        Regex reg = new Regex(@"<script [^>]*>[\s\S]*?</script>|<input type=""hidden""[^>]*>[\s\S]*?|<link [^>]*[\s\S]/>|<link [^>]*[\s\S]*?/>|\s +");
                        plugInHtml = reg.Replace(plugInHtml, "").Replace(Environment.NewLine, "").Replace("\r", "").Replace("<br /><br /><br />", "");
                        html = html + plugInHtml;
                    }
                }
            }

            using (var uow = new UnitOfWorkScope())
            {
                IList<Document> docs = uow.DbContext.Documents.ToList().Where(d => d.Referral != null && d.Referral.ReferralID == r.ReferralID && d.DocumentType.GUID == "3853ec05-557d-4d69-9609-d6e1f5db4a03").ToList();
                foreach (Document doc in docs)
                {
                    url = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/")
                        + "forms/Plugins/OralHealth/OralHealthForm.aspx?id=" + doc.DocumentID.ToString()
                        + "&tn=Document_" + doc.DocumentID.ToString()
                        + "&WebView=true&AuthToken=" + AuthToken;
                    using (WebClient webClient = new WebClient())
                    {
                        string plugInHtml = webClient.DownloadString(url);
                        Regex reg = new Regex(@"<script [^>]*>[\s\S]*?</script>|<input type=""hidden""[^>]*>[\s\S]*?|<link [^>]*[\s\S]/>|<link [^>]*[\s\S]*?/>|\s +");
                        plugInHtml = reg.Replace(plugInHtml, "").Replace(Environment.NewLine, "").Replace("\r", "").Replace("<br /><br /><br />", "");
                        html = html + plugInHtml;
                    }
                }
            }


            return html;
        }

        /// <summary>
        /// The consultation view is a single page addressed by the consultation's Document id. It
        /// uses the same URL root and stripping as the referral view and opens no unit of work.
        /// </summary>
        public static string buildHTMLView(Consultation c, string AuthToken)
        {
            string html = "";

            string url = HttpContext.Current.Request.Url.AbsoluteUri.Replace(HttpContext.Current.Request.Url.PathAndQuery, "/")
                + "forms/consultation-form.aspx?id=" + c.Document.DocumentID.ToString()
                + "&tn=Document_" + c.Document.DocumentID.ToString()
                + "&webview=true&AuthToken=" + AuthToken;
            using (WebClient webClient = new WebClient())
            {
                html = webClient.DownloadString(url);
                Regex reg = new Regex(@"<script [^>]*>[\s\S]*?</script>|<input type=""hidden""[^>]*>[\s\S]*?|<link [^>]*[\s\S]/>|<link [^>]*[\s\S]*?/>|\s +");
                html = reg.Replace(html, "").Replace(Environment.NewLine, "").Replace("\r", "").Replace("<br /><br /><br />", "");
            }

            return html;
        }
        #endregion

    }
    #endregion
}
