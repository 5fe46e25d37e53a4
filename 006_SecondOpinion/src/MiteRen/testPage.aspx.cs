/*
 * Groups helper routines for a page whose own load handlers do nothing. These are a lazily built
 * web service proxy, a cached server root URL taken from that proxy's endpoint, and PDF rendering
 * that first requests a URL and converts it only if the request succeeds. They also include a
 * lazily resolved save folder for vitals PDFs, a two-attempt token decryptor, and a Zoom room
 * connector check that may add one connector and then sends an alert mail.
 */
using AjaxControlToolkit;
using MiteRen;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;

using Encoder = System.Drawing.Imaging.Encoder;
using Rectangle = System.Drawing.Rectangle;
using System.IO;
using System.Net;
using System.Web.UI;

namespace MiteRen
{
    public partial class testPage : SOBasePage
    {
        SecondOpinion.MiviVan.utility _SOEWS;
        /// <summary>
        /// Created on first read and reused for this page instance.
        /// </summary>
        private SecondOpinion.MiviVan.utility SOEWS
        {
            set { _SOEWS = value; }
            get
            {
                if (_SOEWS == null)
                {
                    _SOEWS = new SecondOpinion.MiviVan.utility();
                    // The value is in milliseconds, so 600000 gives each call ten minutes.
                    _SOEWS.Timeout = 600000;
                    // A shared cookie container lets cookies set by one call go out with later
                    // calls on the same proxy.
                    _SOEWS.CookieContainer = new System.Net.CookieContainer();
                }
                return _SOEWS;
            }
        }

        /// <summary>
        /// Static, so it is computed once and then shared by every request in the application
        /// domain.
        /// </summary>
        static string _ServerURL;
        public static string ServerURL
        {
            get
            {
                if(string.IsNullOrEmpty(_ServerURL))
                {
                    var SOEWS = new SecondOpinion.MiviVan.utility();
                    var baseUri = new Uri(SOEWS.Url);
                    _ServerURL = baseUri.AbsoluteUri.Replace(baseUri.PathAndQuery, "/");
                    SOEWS = null;
                }
                return _ServerURL;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
        }

        public void GenerateVitalsPDF(string queryURL, string outputFile)
        {
            // Conversion runs only when the page could be fetched; otherwise no output file is
            // written.
            if (ForceLoadPage(queryURL))
            {
                // Points the converter at a plugins folder under the site's bin directory.
                Spire.Pdf.HtmlConverter.Qt.HtmlConverter.PluginPath = System.IO.Path.Combine(System.Web.Hosting.HostingEnvironment.MapPath("~/bin"), "plugins");
                // A page size of 595 by 842 points is A4 at 72 points per inch, and margins are
                // zero.
                Spire.Pdf.HtmlConverter.Qt.HtmlConverter.Convert(queryURL, outputFile, true, 6000000, new System.Drawing.SizeF(595, 842), new Spire.Pdf.Graphics.PdfMargins(0, 0));
            }
        }
        public bool ForceLoadPage(string pageURL)
        {
            using (var wc = new WebClient())
            {
                try
                {
                    // The stream is opened and disposed at once; only whether the request succeeds
                    // matters, and the body is never read.
                    using (var s = wc.OpenRead(pageURL))
                    {
                    }
                }
                catch (Exception)
                {
                    // Any exception, such as a network failure or an HTTP error status, is
                    // reported as false.
                    return false;
                }
            }
            return true;
        }

        #region VitalsPDF
        string _VitalsPath;
        public string VitalsPath
        {
            get
            {
                if (string.IsNullOrEmpty(_VitalsPath))
                {
                    // Read once per page instance and cached; if creating the folder throws, the
                    // path is still returned even though it may not exist.
                    _VitalsPath = Bus.GetVitalPDFSavePath();
                    if (!Directory.Exists(_VitalsPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(_VitalsPath);
                        }
                        catch (Exception e)
                        {

                        }
                    }
                }
                return _VitalsPath;
            }
        }
        #endregion
        #region Zoom Testing Master Reference of Functions
        /// <summary>
        /// Tries the token as given, then URL-decoded, and returns an empty string when both
        /// attempts throw.
        /// </summary>
        private string GetDecryptedVMeetingID(string token)
        {
            var s3ds = new S3DSEncDec.S3DS();
            string result = "";

            try
            {
                // Strips the "Referer: " prefix that the decrypted text may carry.
                result = s3ds.DecryptData(token).Replace("Referer: ", "");
            }
            catch (Exception)
            {
                //Fails without error
                try
                {
                    // Covers tokens that arrive URL-encoded, for example from a query string.
                    var unWebFormatted = System.Web.HttpUtility.UrlDecode(token);
                    result = s3ds.DecryptData(unWebFormatted).Replace("Referer: ", "");
                }
                catch (Exception)
                {
                    //Fails without error
                }
            }
            return result;
        }

        private void testzoomconferenceconnector()
        {
            var doUpdate = false;
            var s3ds = new S3DSEncDec.S3DS();

            #region SecondaryJobEntryReport - Zoom Conference Connector Hosts Management
            //Local Test
            var vMeetingId = "84702919275";

            if (!string.IsNullOrEmpty(vMeetingId))
            {
                using (var unitOfWorkScope = new UnitOfWorkScope())
                {
                    // FirstOrDefault yields null when no meeting matches, which skips all later
                    // work.
                    var meeting = unitOfWorkScope.DbContext.VMeetings.Where(x => x.id == vMeetingId).FirstOrDefault();
                    if (meeting != null)
                    {
                        // The meeting's decrypted SecurityContext is what the Zoom API client is
                        // built from.
                        var o_ZoomAPI = new DravoFen.ZoomAPI(s3ds.DecryptData(meeting.SecurityContext));
                        var planUsageResponse = o_ZoomAPI.PlanUsage_RoomConnector_Get();
                        if(planUsageResponse != null)
                        {
                            // Hosts greater than usage means a connector is still free, so no
                            // scaling or mail happens.
                            if(planUsageResponse.hosts > planUsageResponse.usage)
                            {
                                doUpdate = true;
                            }
                            else
                            {
                                // Builds the root URL of the current request in the same way as
                                // ServerURL.
                                var calloutreferer = System.Web.HttpContext.Current.Request.Url.AbsoluteUri.Replace(System.Web.HttpContext.Current.Request.Url.PathAndQuery, "/");
                                int maxZCCRAutoScaleHosts = MiteRenBus.Instance.GetZoomCalloutRoomConnectorMaxAutoScaleHosts();
                                var mailBody = "Referer: " + calloutreferer + "<br/>" +"ZoomCalloutRoomConnectorMaxAutoScaleHosts: " + maxZCCRAutoScaleHosts + "<br />" + "ZoomRoomConnectors: " + planUsageResponse.hosts + "<br/><br/>";
                                // Scales by one connector per call, and only while the host count
                                // is below the configured maximum.
                                if(planUsageResponse.hosts < maxZCCRAutoScaleHosts)
                                {
                                    if(o_ZoomAPI.PlanUsage_RoomConnector_Update(1))
                                    {
                                        mailBody += "Added 1 more Zoom Room Connector subscription.";
                                        doUpdate = true;
                                    }
                                    else
                                    {
                                        mailBody += "Failed to add 1 more Zoom Room Connector subscription.";
                                        doUpdate = false;
                                    }
                                }
                                else
                                {
                                    mailBody += "Max auto-scale hosts reached.";
                                }
                                // The alert goes out both after a scale attempt, successful or
                                // not, and when the maximum is already reached.
                                MailSender.SendMail(new MailSender.MailRequest
                                {
                                    HTMLMessageString = mailBody,
                                    Recipients = new List<string>()
                                    {
                                        "alerts@mail.example"
                                    },
                                    SuccessfullSendLogPrefix = "ZoomCalloutRoomConnectorMaxAutoScaleHosts reached sent to Alex"
                                });
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
