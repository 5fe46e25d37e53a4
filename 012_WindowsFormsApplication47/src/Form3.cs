/*
 * On load, collects site 72 together with the sites returned by getSitesRecursive, flattens their
 * patients and tests each against the daily follow-up rules: valid start and end dates, today
 * inside the window, and more than an hour since the last notification. Any exception, with its
 * inner exceptions, is appended to the log box. CreateWebDavDrive maps a drive letter to a WebDAV
 * URL by running net.exe with credentials from SecondOpinionBus, logging each step and rechecking
 * the drive root afterwards.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SecondOpinion;
using System.IO;
using System.Diagnostics;




namespace WindowsFormsApplication47
{
    public partial class Form3 : Form
    {
        public Form3()
        {
            InitializeComponent();
        }

        private string GetTabSpace(string text)
        {
            return text + "\t";
        }

        /// <summary>
        /// A year of 10 or lower, such as DateTime.MinValue (year 1), counts as unset. Both start
        /// and end must be set for true.
        /// </summary>
        private bool isCovidFollowupDatesValid(Patient x)
        {
            bool result;
            if (x.CovidDailyFollowupStart.Year > 10)
            {
                result = x.CovidDailyFollowupEnd.Year > 10;
            }
            else
                result = false;
            return result;
        }

        private void Form3_Load(object sender, EventArgs e)
        {
            try
            {
                int parentSiteId = 72;
                using (UnitOfWorkScope unitOfWorkScope = new UnitOfWorkScope())
                {
                    // FirstOrDefault yields null when no site has this ID, and that null is passed
                    // on as is.
                    var parent = unitOfWorkScope.DbContext.Sites.Where(x => x.SiteID == parentSiteId).FirstOrDefault();
                    var site_bus = SecondOpinionBus.Instance;
                    var sites = site_bus.getSitesRecursive(parent);
                    // The parent is appended so its own patients are included alongside the ones
                    // from getSitesRecursive.
                    sites.Add(parent);

                    DateTime todayNow = DateTime.Now;
                    DateTime yesterday = todayNow.AddDays(-1);
                    DateTime tomorrow = todayNow.AddDays(1);

                    // Flattens every site's Patients into one list, keeping only those with a
                    // PatientUser.
                    var patients = sites.SelectMany(x => x.Patients, (x, y) => new { x = x, y = y }).Where(a => a.y.PatientUser != null).Select(a => a.y).ToList();
                    foreach (var p in patients)
                    {
                        bool isValid = isCovidFollowupDatesValid(p);
                        // Example: start on day 1 and end on day 10. Now must fall after day 1 and
                        // before day 9, because the end is pulled back a day.
                        bool todayIsInTheFollowUpTimeFrame = todayNow > p.CovidDailyFollowupStart && todayNow < p.CovidDailyFollowupEnd.AddDays(-1);
                        bool isTomorrowBeforeEndFollowupDate = tomorrow < p.CovidDailyFollowupEnd;
                        // A LastCDNotificationSent of DateTime.MinValue gives a huge span, so it
                        // passes.
                        bool isLastEmailsentMoreThanOneHour = (todayNow - p.LastCDNotificationSent).TotalHours > 1 || (todayNow - p.LastCDNotificationSent).Days >= 1;
                    }
                    // Combines the same tests into one deferred query, which runs only when
                    // enumerated.
                    var patientsDueForFollowUp = sites.SelectMany(x => x.Patients, (x, y) => new { x, y }).Where(a => a.y.PatientUser != null && isCovidFollowupDatesValid(a.y) && todayNow > a.y.CovidDailyFollowupStart && todayNow < a.y.CovidDailyFollowupEnd.AddDays(-1)
                        && tomorrow < a.y.CovidDailyFollowupEnd  && ((todayNow - a.y.LastCDNotificationSent).TotalHours > 1 || (todayNow - a.y.LastCDNotificationSent).Days >= 1)
                    ).Select(a => a.y);

                }
            }
            catch (Exception ex)
            {
                // Walks from the outer exception inward, writing one message per line.
                for (Exception exception = ex; exception != null; exception = exception.InnerException)
                {
                    log.Text = log.Text + exception.Message + Environment.NewLine;
                }
            }
        }

        /// <summary>
        /// Wraps the value in double quotes and backslash-escapes embedded quotes, so a"b becomes
        /// "a\"b".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            return "\"" + value.Replace("\"", "\\\"") + "\"";
        }

        /// <summary>
        /// Returns true only if the drive root exists, either before mapping or after.
        /// </summary>
        private bool CreateWebDavDrive(char driveLetter = 'X')
        {
            var driveLetterWithColon = driveLetter + ":";
            var webDavDriveCreated = Directory.Exists(driveLetterWithColon + "\\");
            if (!webDavDriveCreated)
            {
                log.Text = log.Text + "Webdav DNE" + Environment.NewLine;
                var webDavUrl = SecondOpinionBus.Instance.GetCovidPatientDailyReport_WebDavURL();
                var username = SecondOpinionBus.Instance.GetCovidPatientDailyReport_Username();
                var password = SecondOpinionBus.Instance.GetCovidPatientDailyReport_Password();
                // If any setting is empty, mapping is skipped and the result stays false.
                if (!string.IsNullOrEmpty(webDavUrl) && !string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                {
                    var proc = new Process();
                    var argWithoutPassword = "use " + driveLetterWithColon + " " + QuoteArgument(webDavUrl) + " /user:" + QuoteArgument(username);
                    var arg = argWithoutPassword + " " + QuoteArgument(password);
                    // The logged command replaces the password with ****.
                    log.Text = log.Text + "creating webdav: " + argWithoutPassword + " ****" + Environment.NewLine;
                    proc.StartInfo.Arguments = arg;
                    proc.StartInfo.FileName = "net.exe";
                    proc.StartInfo.RedirectStandardOutput = true;
                    proc.StartInfo.UseShellExecute = false;
                    proc.Start();
                    // Reading all output before WaitForExit keeps a full output pipe from stalling
                    // the child process.
                    var output = proc.StandardOutput.ReadToEnd();
                    proc.WaitForExit();
                    // Success is judged by whether the drive root exists, not by the exit code of
                    // net.exe.
                    webDavDriveCreated = Directory.Exists(driveLetterWithColon + "\\");
                }

            }
            if (webDavDriveCreated)
            {
                log.Text = log.Text + "webdav exists" + Environment.NewLine;
                return true;
            }
            return false;
        }
    }
}
