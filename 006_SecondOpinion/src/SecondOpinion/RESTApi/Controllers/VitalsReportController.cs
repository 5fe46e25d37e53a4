/*
 * Serves a patient vitals report over HTTP. Get checks the caller's key against registered app
 * developers and the MRN against patients, then asks CreateVitalsReport to render a graph page
 * into a PDF on disk. CreateVitalsReport builds the graph page URL for a date window ending at the
 * current hour, picks a save folder through GetVitalsPath, and calls GenerateVitalsPDF, which
 * first requests the page with ForceLoadPage and then converts it with the Spire Qt HTML
 * converter. On success the reply is HTML that embeds the graph page in an iframe, not the PDF
 * itself.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.IO;
using MySql.Data.MySqlClient;
using log4net;
using SecondOpinion.services;

namespace SecondOpinion.RESTApi.Controllers
{
    public class VitalsReportController : ApiController
    {
        public HttpResponseMessage Get(string ClientID, string MRN)
        {
            VitalsReportResponseClass response = new VitalsReportResponseClass();
            // The response starts as Unauthorized, so an unmatched ClientID falls through every
            // branch and returns this status and message.
            response.Content = "<html><body><h2>Unauthorized!</h2></body></html>";
            response.StatusCode = HttpStatusCode.Unauthorized;

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                RstAppDeveloper checkDeveloperExistance = unitOfWork.DbContext.RstAppDevelopers.Where(x => x.AppDeveloperKey == ClientID).FirstOrDefault();
                if (checkDeveloperExistance != null)
                {
                    if (string.IsNullOrEmpty(MRN))
                    {
                        response.Content = "<html><body><h2>MRN cannot be empty.</h2></body></html>";
                        response.StatusCode = HttpStatusCode.BadRequest;
                    }
                    else
                    {
                        // The MRN is matched against VisibleID, and only the first matching
                        // patient is used.
                        Patient checkPatientExistance = unitOfWork.DbContext.Patients.Where(x => x.VisibleID == MRN).FirstOrDefault();
                        if (checkPatientExistance == null)
                        {
                            response.Content = "<html><body><h2>MRN not found.</h2></body></html>";
                            response.StatusCode = HttpStatusCode.BadRequest;
                        }
                        else
                        {
                            bool pdfCreated = CreateVitalsReport(unitOfWork, checkPatientExistance, response);
                            if (pdfCreated == true)
                            {
                                // This is the only path that sets OK. Content still holds the
                                // Unauthorized text here, but the OK branch below ignores it.
                                response.StatusCode = HttpStatusCode.OK;
                            }
                            else
                            {
                                response.Content = "<html><body><h2>PDF Creation Failed.</h2></body></html>";
                                response.StatusCode = HttpStatusCode.BadRequest;
                            }
                        }
                    }
                }
            }

            if (response.StatusCode == HttpStatusCode.OK)
            {
                // Removing the exact substring "Print=1&", which sits right after "?" in the built
                // URL, leaves "?id=...", so the iframe loads the page without the Print flag.
                string html = "<html><head><title>Vitals Report</title></head><body>" + "<iframe src='" + response.RedirectURLOnSuccess.Replace("Print=1&", "") + "' width='100%' height='100%' style='border:none;'></iframe>" + "</body></html>";

                return new HttpResponseMessage(HttpStatusCode.OK)
                {
                    Content = new StringContent(html, System.Text.Encoding.UTF8, "text/html")
                };
            }
            else
            {
                return new HttpResponseMessage(response.StatusCode)
                {
                    Content = new StringContent(response.Content, System.Text.Encoding.UTF8, "text/html")
                };
            }

        }

        private bool CreateVitalsReport(UnitOfWorkScope unitOfWork, Patient patient, VitalsReportResponseClass response)
        {
            // Scheme, host and port of the incoming request, so the graph page is requested from
            // the same site that received this call.
            string baseURL = Request.RequestUri.GetLeftPart(System.UriPartial.Authority);

            DateTime now = DateTime.Now;
            // Minutes and seconds are dropped, so 14:37 becomes 14:00. Only the MM/dd/yyyy part
            // reaches the URL, so the hour has no effect on the query.
            DateTime toDateDefault = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0);
            // With a setting of 7, the window starts seven days before toDateDefault.
            DateTime fromDateDefault = toDateDefault.AddDays(SecondOpinionBus.Instance.GetVitalPDFDaysToGraph() * -1);
            string fromDateTime = fromDateDefault.ToString("MM/dd/yyyy");
            string toDateTime = toDateDefault.ToString("MM/dd/yyyy");

            string patientID = patient.PatientID.ToString();
            string queryURL = baseURL +
                "/bStrap/patientPortal/vm_graph_form.aspx?Print=1&id=VM_Graph_Patient_" + patientID +
                "&IncludeDesc=0" +
                "&Columns=" +
                "Blood%20Pressure,Pulse,SPO2,Respiration,Weight%20LBS,Weight%20KGS,Weight%20g,Temperature%20%C2%B0F,Temperature%20%C2%B0C,eAG,A1C1,Alert%20Factor" +
                "&DateFrom=" + fromDateTime +
                "&DateTo=" + toDateTime +
                "&tabIndex=3" +
                "&tn=VM_Graph_Patient_" + patientID.ToString() +
                "&useVerticalMiddle=1";

            // The millisecond timestamp separates repeated requests for the same patient. If a
            // file with this name already exists, the method returns false instead of overwriting
            // it.
            string fileName = patient.VisibleID + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + ".pdf";
            string filePath = GetVitalsPath();

            // An empty path means the folder could not be created or found. Get then reports "PDF
            // Creation Failed".
            if (!string.IsNullOrEmpty(filePath))
            {
                string file = Path.Combine(filePath, fileName);
                if (File.Exists(file) == false)
                {
                    if (GenerateVitalsPDF(queryURL, file))
                    {
                        // The URL is stored only after the PDF file is confirmed on disk, and Get
                        // reads it only when the status is OK.
                        response.RedirectURLOnSuccess = queryURL;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Creates the configured folder if it is missing and logs any failure. It returns the path
        /// only if the folder exists afterwards, otherwise an empty string.
        /// </summary>
        private string GetVitalsPath()
        {
            string vitalFilePath = SecondOpinionBus.Instance.GetVitalPDFSavePath();
            if (Directory.Exists(vitalFilePath) == false)
            {
                try
                {
                    Directory.CreateDirectory(vitalFilePath);
                }
                catch (Exception ex)
                {
                    _Log.Error("No access to path: " + vitalFilePath, ex);
                }
            }

            if (Directory.Exists(vitalFilePath) == true)
            {
                return vitalFilePath;
            }

            return "";
        }

        private log4net.ILog _Log = SecondOpinionBus.Instance.Log;

        /// <summary>
        /// Success is judged by whether outputFile exists afterwards, not by the converter.
        /// Conversion exceptions are logged and swallowed. If the page fails to load, no conversion
        /// is attempted.
        /// </summary>
        public bool GenerateVitalsPDF(string queryURL, string outputFile)
        {
            if (ForceLoadPage(queryURL))
            {
                try
                {
                    // The converter's plugins are taken from a "plugins" folder under the site's
                    // bin directory.
                    Spire.Pdf.HtmlConverter.Qt.HtmlConverter.PluginPath = Path.Combine(System.Web.Hosting.HostingEnvironment.MapPath("~/bin"), "plugins");
                    string url = queryURL;
                    string htmlFile = outputFile;
                    bool isJavaScriptEnabled = true;
                    int timeout = 6000000;
                    // 595 by 842 points is A4 paper, printed with zero margins.
                    SizeF customPaperSize = new SizeF(595, 842);
                    Spire.Pdf.Graphics.PdfMargins newMargin = new Spire.Pdf.Graphics.PdfMargins(0f, 0f);
                    Spire.Pdf.HtmlConverter.Qt.HtmlConverter.Convert(url, htmlFile, isJavaScriptEnabled, timeout, customPaperSize, newMargin);
                }
                catch (Exception ex)
                {
                    SecondOpinionBus.Instance.Log.Error("HTMLConvert issue: " + ex.Message, ex);
                }
            }

            if (File.Exists(outputFile))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Opens and immediately disposes a stream for the URL without reading the body. Any
        /// exception, including an HTTP error status raised by WebClient, returns false.
        /// </summary>
        public bool ForceLoadPage(string pageURL)
        {
            using (WebClient client = new WebClient())
            {
                try
                {
                    using (client.OpenRead(pageURL))
                    {

                    }
                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }
        }


        #region "Internal Classes"

        /// <summary>
        /// Shared between Get and CreateVitalsReport: status, error HTML, and on success the graph
        /// page URL used for the iframe.
        /// </summary>
        public class VitalsReportResponseClass
        {
            public string Content { get; set; }
            public string RedirectURLOnSuccess { get; set; }
            public HttpStatusCode StatusCode { get; set; }
        }

        #endregion
    }
}
