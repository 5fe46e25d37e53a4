/*
 * Produces weekly vital-sign PDFs, one per patient, on a long-running loop. Monitor_Thread_Method
 * gathers a configured site and its descendant sites, picks one vital per patient updated within a
 * seven-day window, and for each builds a report URL on ServerURL and a file name under
 * VitalsPath. GenerateVitalsPDF first probes that URL with ForceLoadPage and only then has the
 * Spire Qt converter render it to a file. Problems along the way are appended to the shared
 * notifyData buffer through NotifyError rather than thrown.
 */
using S3DSEncDec;
using MiteRen;
using MiteRen.Bus;
using Spire.Pdf.Graphics;
using Spire.Pdf.HtmlConverter.Qt;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WindowsFormsApplication47;
using SecondOpinion;

namespace WindowsFormsApplication47
{
    public class VitalsPDF_Weekly_12AM
    {
        #region Server/File Operations

        #region URL_Definitions

        private string _ServerURL;
        public string ServerURL
        {
            get
            {
                // Falls back to the fixed portal address whenever no value is set; the trailing
                // slash lets Path.Combine append the page path directly.
                if (string.IsNullOrEmpty(_ServerURL))
                {
                    _ServerURL = "https://activate.vitalsportal.example/";
                }
                return _ServerURL;
            }
        }

        private string _VitalsPath;
        public string VitalsPath
        {
            get
            {
                // On first use, asks the bus for the save folder and creates it if absent. A
                // failed create is recorded, but the path is still cached and returned, so later
                // calls neither retry the create nor report it again.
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
                            NotifyError("No access to path: " + _VitalsPath);
                        }
                    }
                }

                return _VitalsPath;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Shared bus instance used for the save-path and site lookups and for site traversal.
        /// </summary>
        IMiteRenBus bus = MiteRenBus.Instance;

        StringBuilder notifyData = new StringBuilder();
        /// <summary>
        /// Messages are appended with no separator, so consecutive ones run together in the buffer.
        /// </summary>
        public void NotifyError(string error)
        {
            notifyData.Append(error);
        }

        public void SendNotifyData()
        {
            string error = notifyData.ToString();

            // Replaces the buffer with an empty one once any text has been recorded, so the next
            // pass starts clean.
            if (!string.IsNullOrEmpty(error))
            {
                notifyData = new StringBuilder();
            }
        }

        /// <summary>
        /// Set at the start of Monitor_Thread_Method and used to display each pass's patient count.
        /// </summary>
        public Form8 mainForm { get; set; }




        #region Monitor Thread Setup

        public void Monitor_Thread_Method(Form8 aForm)
        {
            // Anchors the report window; every pass of the loop reuses this same value.
            DateTime startInterval = new DateTime(2021, 8, 29, 0, 0, 0);
            mainForm = aForm;

            // Grab all the Patients 

            int parentSiteId = bus.GetVitalPDFPSite();

            // parentSiteId is read once and never changed, so a value of -1 or lower skips the
            // loop entirely, and any other value keeps it running indefinitely.
            while (parentSiteId > -1)
            {
                try
                {
                    #region Get PDo and Send requests for each vital


                    using (UnitOfWorkScope scope = new UnitOfWorkScope())
                    {
                        {

                            Site s = scope.DbContext.Sites.Where(x => x.SiteID == parentSiteId).FirstOrDefault();
                            IList<Site> sites = bus.getSitesRecursive(s);
                            // Adds the starting site itself alongside its descendants so its own
                            // patients are covered too.
                            sites.Add(s);

                            // Truncates the anchor to the hour. For an anchor at midnight, the
                            // window runs from midnight six days earlier up to that midnight, with
                            // both ends inclusive in the filter below.
                            DateTime TimeFrameEnd = new DateTime(startInterval.Year, startInterval.Month, startInterval.Day, startInterval.Hour, 0, 0);
                            DateTime timeFrameStart = TimeFrameEnd.AddDays(-6);

                            var vitals = sites.SelectMany(x => x.Patients, (x, y) => new { x, y })
                            .SelectMany(a => a.y.Vitals, (a, z) => new { a, z })
                            .Where(a => a.z != null && a.z.UpdatedDt >= timeFrameStart && a.z.UpdatedDt <= TimeFrameEnd)
                            .Select(a => a.z).ToList();

                            // Keeps one vital per patient, the first in list order, because only
                            // the patient ID is needed to request the graph page; a patient with
                            // several vitals in the window still yields one PDF.
                            var deduppedVitalsList = vitals.GroupBy(x => x.Patient.PatientID).Select(x => x.FirstOrDefault());

                            mainForm.showMessage(deduppedVitalsList.Count().ToString());


                            {
                                string timeFrameStartStr = timeFrameStart.ToString("MM/dd/yyyy");
                                string TimeFrameEndStr = TimeFrameEnd.ToString("MM/dd/yyyy");

                                // Clears the buffer for this pass, which also drops any messages
                                // left from an earlier failed pass.
                                notifyData = new StringBuilder();

                                foreach (Vital vital in deduppedVitalsList)
                                {
                                    var patientid = vital.Patient.PatientID.ToString();

                                    string queryURL = Path.Combine(ServerURL,
                                        // Page
                                        "forms/vitalmanager-graph-form.aspx?" +
                                        // Args
                                        "Print=1" +
                                        "&id=VM_Graph_Patient_" +
                                        patientid +
                                        "&IncludeDesc=0&Columns=Blood%20Pressure,Pulse,SPO2,PP,Heart%20Rate,Respiration,Weight%20LBS,Weight%20KGS,Weight%20g,Temperature%20%C2%B0F,Temperature%20%C2%B0C,eAG,A1C1,Alert%20Factor" +
                                        "&DateFrom=" +
                                        timeFrameStartStr +
                                        "&DateTo=" +
                                        TimeFrameEndStr +
                                        "&tabIndex=3" +
                                        "&tn=VM_Graph_Patient_" + patientid.ToString());

                                    // Slashes in the dates become dashes so the name holds no path
                                    // separators, giving names shaped like
                                    // start_end_Last_First_VisibleID_birthdate.pdf.
                                    var fileName = timeFrameStartStr.Replace("/", "-") + "_" + TimeFrameEndStr.Replace("/", "-") + "_" +
                                        vital.Patient.LastName + "_" + vital.Patient.FirstName + "_" +
                                        vital.Patient.VisibleID + "_" + vital.Patient.DateOfBirth.ToString("MM-dd-yyyy") + ".pdf";

                                    if (!string.IsNullOrEmpty(VitalsPath))
                                    {
                                        var filePath = Path.Combine(VitalsPath, fileName);

                                        // Existing files are skipped, so repeated passes over the
                                        // same window only fill in patients whose PDF is still
                                        // missing.
                                        if (!System.IO.File.Exists(filePath))
                                        {
                                            GenerateVitalsPDF(queryURL, filePath);
                                        }
                                    }
                                }
                                
                                SendNotifyData();
                            }


                        }

                        // Waits 41 minutes before the next pass, while still inside the
                        // unit-of-work scope.
                        Thread.Sleep(new TimeSpan(0, 41, 0));
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    NotifyError(ex.Message);
                    // An exception in a pass is recorded and followed by the same wait, so the
                    // loop retries rather than ending.
                    Thread.Sleep(new TimeSpan(0, 41, 0));
                }
            }
        }

        #endregion


        #region Load Pages

        public void GenerateVitalsPDF(string queryURL, string outputFile)
        {
            // Renders only after the page answered a plain request.
            if (ForceLoadPage(queryURL))
            {
                Spire.Pdf.HtmlConverter.Qt.HtmlConverter.PluginPath = @"C:\Users\Administrator\Desktop\Debug\plugins";

                // Converts with JavaScript enabled, a timeout of 6000000 milliseconds, an A4 page
                // of 595 by 842 points and zero margins.
                HtmlConverter.Convert(queryURL, outputFile, true, 6000000, new SizeF(595, 842), new PdfMargins(0));
            }

            // Checked on both paths, so a failed probe records both the URL error and this one.
            if (!System.IO.File.Exists(outputFile))
            {
                NotifyError("File not saved: " + outputFile);
            }
        }

        public bool ForceLoadPage(string pageURL)
        {
            using (System.Net.WebClient webClient = new System.Net.WebClient())
            {
                try
                {
                    // Opens and immediately disposes the response stream without reading it;
                    // reaching the end means the request did not throw, which is all the caller
                    // uses.
                    using (webClient.OpenRead(pageURL))
                    {
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including an error status from the server, is recorded and
                    // reported as false instead of propagating.
                    NotifyError("Unable to access URL: " + pageURL);
                    return false;
                }
            }

            return true;
        }

        #endregion
    }
}
