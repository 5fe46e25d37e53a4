/*
 * Polls in the background and, in the first 40 minutes of each Sunday, renders a vitals graph page
 * to PDF for each patient under a configured site tree whose vitals were updated in the preceding
 * two-week frame. Each PDF is written to a save path fetched lazily from the bus and is named from
 * the date range and patient details; files that already exist are skipped. Problems met while
 * building PDFs are gathered in a shared buffer by NotifyError and logged together by
 * SendNotifyData at the end of the run.
 */
using System;
using System.Web;
using System.Web.Hosting;
using System.IO;
using System.Net;
using log4net;
using log4net.Config;
using System.ComponentModel;
using System.Threading;
using System.Linq;
using System.Text;

using myLFLib;
using myLFLib.custom;

using SecondOpinion.DataModel.Model;

using Spire.Pdf;
using Spire.Pdf.Graphics;


namespace SecondOpinion.services
{
    public class VitalsPDF_Weekly_12AM : BaseSOService, iBaseSOService
    {

        private string _VitalsPath;
        /// <summary>
        /// Fetches the path from the bus on first use and tries to create the directory. If
        /// creation fails, the error is only recorded and the path is still returned. An empty path
        /// is fetched again on the next access.
        /// </summary>
        public string VitalsPath
        {
            get
            {
                if (string.IsNullOrEmpty(_VitalsPath))
                {
                    _VitalsPath = bus.GetVitalPDFSavePath();
                    if (!Directory.Exists(_VitalsPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(_VitalsPath);
                        }
                        catch (Exception ex)
                        {
                            this.NotifyError("No access to path: " + _VitalsPath);
                        }

                    }
                }
                return _VitalsPath;
            }
        }

        private ISecondOpinionBus bus = SecondOpinionBus.Instance;
        StringBuilder notifyData = new StringBuilder();

        public VitalsPDF_Weekly_12AM()
            : base()
        {
        }

        /// <summary>
        /// Appends to the buffer that SendNotifyData later logs; nothing reaches the log until
        /// then.
        /// </summary>
        public void NotifyError(string error)
        {
            this.notifyData.Append(error);
        }
        public void SendNotifyData()
        {
            string mess = notifyData.ToString();
            // An empty buffer logs nothing; otherwise the run's messages go out as one error entry
            // and the buffer is replaced for the next run.
            if (!string.IsNullOrEmpty(mess))
            {
                this.Log.Error(mess);
                notifyData = new StringBuilder();
            }
        }

        public override void Monitor_Thread_Method(object sender, DoWorkEventArgs args)
        {
            int parentSiteId = bus.GetVitalPDFPSite();
            while (parentSiteId > -1)
            {
                // The 41-minute window is wider than the 30-minute idle sleep, so one wakeup
                // always lands in it on Sunday.
                if (DateTime.Now.Hour == 0 && DateTime.Now.Minute < 41 && DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
                {
                    try
                    {
                        using (var unit = new UnitOfWorkScope())
                        {
                            var parent = unit.DbContext.Sites.Where(x => x.SiteID == parentSiteId).FirstOrDefault();
                            var sites = bus.getSitesRecursive(parent);
                            sites.Add(parent);

                            DateTime now = DateTime.Now;
                            // Truncates to the hour, so a run at Sunday 00:12 gives an end of
                            // Sunday 00:00.
                            DateTime TimeFrameEnd = new DateTime(now.Year, now.Month, now.Day, now.Hour , 0, 0);
                            // Thirteen days back from that Sunday is the Monday two weeks earlier,
                            // so the frame covers two calendar weeks.
                            DateTime timeFrameStart = TimeFrameEnd.AddDays(-13);

                            var updated = sites
                                .SelectMany(x => x.Patients, (x, y) => new { x, y })
                                .SelectMany(a => a.y.Vitals, (a, z) => new { a, z })
                                .Where(a => a.z != null &&
                                           a.z.UpdatedDt >= timeFrameStart &&
                                           a.z.UpdatedDt <= TimeFrameEnd
                            )
                                .Select(a => a.z)
                                .ToList();

                            // Keeps one vital per patient, since the vital here only picks which
                            // patients get a PDF.
                            var filteredUpdated = updated.GroupBy(x => x.Patient.PatientID).Select(x => x.FirstOrDefault());


                            string pdfTimeFrameStart = timeFrameStart.ToString("MM/dd/yyyy");
                            string pdfTimeFrameEnd = TimeFrameEnd.ToString("MM/dd/yyyy");

                            // Starts each run with an empty error buffer so messages from an
                            // earlier run are not mixed in.
                            this.notifyData = new StringBuilder();
                            foreach (Vital vital in filteredUpdated)
                            {
                                string patID = vital.Patient.PatientID.ToString();
                                string url = Path.Combine(BaseSOService.ServerURL, "bStrap/patientPortal/vm_graph_form.aspx?Print=1&id=VM_Graph_Patient_" + patID + "&IncludeDesc=0&Columns=Blood%20Pressure,Pulse,SPO2,Respiration,Weight%20LBS,Weight%20KGS,Weight%20g,Temperature%20%C2%B0F,Temperature%20%C2%B0C,eAG,A1C1,Alert%20Factor&DateFrom=" + pdfTimeFrameStart + "&DateTo=" + pdfTimeFrameEnd + "&tabIndex=3&tn=VM_Graph_Patient_" + patID.ToString() + "&useVerticalMiddle=1");

                                // this is the name it will be saved as
                                string pdfFileName = pdfTimeFrameStart.Replace("/", "-")+"_"+ pdfTimeFrameEnd.Replace("/", "-") + "_" + vital.Patient.LastName + "_" + vital.Patient.FirstName + "_" + vital.Patient.VisibleID + "_" + vital.Patient.DateOfBirth.ToString("MM-dd-yyyy") + ".pdf";

                                // Without a usable save path no PDF is produced for this patient.
                                if (!string.IsNullOrEmpty(this.VitalsPath))
                                {
                                    string outPath = Path.Combine(this.VitalsPath, pdfFileName);
                                    // check if file has already been saved to date
                                    if (!File.Exists(outPath))
                                    {
                                        GenerateVitalsPDF(url, outPath);
                                    }
                                }
                            }
                            SendNotifyData();

                            // The 41-minute sleep carries the loop past 00:40 so the Sunday run
                            // happens once.
                            System.Threading.Thread.Sleep(new TimeSpan(0, 41, 0));
                        }
                    }
                    catch (Exception ex)
                    {
                        this.Log.Error(ex);
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(new TimeSpan(0, 30, 0));
                }
            }
        }
        public void GenerateVitalsPDF(string queryURL, string outputFile)
        {
            // Conversion is attempted only if the page could first be fetched over HTTP.
            if (ForceLoadPage(queryURL))
            {
                System.Drawing.SizeF pageSize;
                PdfMargins margins = new PdfMargins(0f, 0f);

                // The Qt converter loads its plugins from the plugins folder under the site's bin
                // directory.
                Spire.Pdf.HtmlConverter.Qt.HtmlConverter.PluginPath = System.IO.Path.Combine(HostingEnvironment.MapPath("~/bin"), "plugins");

                string url;
                string output;
                bool enableJavascript;
                int javascriptDelay;

                output = outputFile;
                url = queryURL;
                enableJavascript = true;
                javascriptDelay = 6000000;
                // 595 by 842 points is the A4 page size.
                pageSize = new System.Drawing.SizeF(595f, 842f);
                Spire.Pdf.HtmlConverter.Qt.HtmlConverter.Convert(url, output, enableJavascript, javascriptDelay, pageSize, margins);
            }
            // Checks for the file itself, so this also records an error when the page check failed
            // and conversion was skipped, giving two messages for that patient.
            if (!File.Exists(outputFile))
            {
                this.NotifyError("File not saved: " + outputFile);
            }
        }
     
        public bool ForceLoadPage(string pageURL)
        {
            using (WebClient cln = new WebClient())
            {
                try
                {
                    // The response stream is opened and disposed unread; any exception, such as an
                    // HTTP error status, counts as failure.
                    using (cln.OpenRead(pageURL))
                    {
                    }
                }
                catch (Exception)
                {
                    this.NotifyError("Unable to access URL: " + pageURL);
                    return false;
                }
            }
            return true;
        }


    }
}
