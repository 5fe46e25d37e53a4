/*
 * A page limited to service admins that, on each load, signs in to a web service with a service
 * admin's stored credentials and asks the service to send the scheduler reminder for the newest
 * scheduled appointment. Other helpers are not called from Page_Load. They pull the last path
 * segment from a URL, relink site code assets to logs, and load a fixed meeting. One also builds
 * an Excel sheet of active non-patient users with their latest sign-in date, using ToDataTable and
 * the UsersLastLogins row type, and streams it as a download. Database access goes through
 * UnitOfWorkScope instances, each method creating its own except FixLogAssosiactions, which uses
 * the caller's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.Data;
using System.Data.SqlClient;
using SecondOpinion.MiviVan;
using System.Data.Entity;

using System.Net;
using System.Net.Mail;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;


using System.ComponentModel.DataAnnotations;
using System.Web.Http;

using OfficeOpenXml;
using OfficeOpenXml.Style;
using Amazon.Runtime;
using Amazon;


namespace SecondOpinion
{
    public partial class test3 : System.Web.UI.Page
    {
        /// <summary>
        /// Filled by schedulerReminderTest from the first service admin user found, then passed to
        /// AndroidAuth in the same call; both stay null if no such user exists.
        /// </summary>
        private string SAUsername;
        private string SAPassword;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Visitors without a session user, or not in the serviceadmin role, are sent to sign
            // in with this URL as the return target; Redirect ends the response, so the reminder
            // test runs only for service admins.
            if (CurrentUser == null || User.IsInRole("serviceadmin") == false)
                Page.Response.Redirect(Page.ResolveUrl("signin.aspx") + "?returnurl=" + Page.Request.RawUrl);
            else
                schedulerReminderTest();
        }

		    /// <summary>
		    /// Returns the text after the last slash, or an empty string when there is none or the
		    /// match throws; for "/rooms/abc" it yields "abc", a trailing slash gives no match, and
		    /// any query text stays in the segment.
		    /// </summary>
		    private string GetVMeetingIdFromURL(string url)
		    {
			    string VmeetingID = "";

			    try
			    {
				    // Define a regex pattern to match the last path segment of the URL
				    string pattern = @"/([^/]+)$";
				    Regex regex = new Regex(pattern);
				    Match match = regex.Match(url);

				    if (match.Success)
				    {
					    VmeetingID = match.Groups[1].Value;
				    }
			    }
			    catch (Exception)
			    {
			        // do nothing
			    }

			    return VmeetingID;
		    }



        /// <summary>
        /// Points each site code asset that matches a log, either by DatagroupID or by being
        /// contained in the log's Sites text, at that log, and saves all changes in one call at the
        /// end.
        /// </summary>
        private void FixLogAssosiactions(UnitOfWorkScope unitOfWork)
        {
            List<SOPLog> UpdatedLogs = new List<SOPLog>();

	        var AllLogs = unitOfWork.DbContext.SOPLogs.ToList();

            foreach (SOPLog log in AllLogs)
            {
                // get all the site codes assoiced with this log
                List<SOPSiteCodeAsset> SiteCodes = unitOfWork.DbContext.SOPSiteCodeAssets.Where(y => y.SiteCode == log.DatagroupID || (log.Sites.Contains(y.SiteCode))).ToList();
				foreach (SOPSiteCodeAsset Site in SiteCodes)
				{
					// Logs are visited in list order, so an asset matched by several logs keeps
					// the last one visited.
					Site.LastLog = log;
				}
				if (SiteCodes == null || SiteCodes.Count == 0)
				{
					// Collects at most one log per distinct Sites value among logs that matched no
					// asset.
					if (!UpdatedLogs.Any(y => y.Sites == log.Sites))
					{
						UpdatedLogs.Add(log);


						string[] PossibleSiteCodes = log.Sites.Split(',');

						foreach (string SiteCode in PossibleSiteCodes)
						{

						}

					}
				}

            }

            unitOfWork.DbContext.SaveChanges();

        }

        /// <summary>
        /// Builds a DataTable named after T with one column per public instance property not listed
        /// in excludeColumns; nullable property types are unwrapped because DataTable columns
        /// cannot take Nullable&lt;T&gt;, and row values are read by property index.
        /// </summary>
        private static DataTable ToDataTable<T>(List<T> items, List<string> excludeColumns)
        {
            DataTable tb = new DataTable(typeof(T).Name);
            var props = typeof(T).GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            foreach (var prop in props)
            {
                if (!excludeColumns.Contains(prop.Name))
                {
                    tb.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
                }

            }
            foreach (T item in items)
            {
                int ColumnsCount = props.Length - excludeColumns.Count;
                var values = new object[ColumnsCount];
                for (int i = 0; i < ColumnsCount; i++)
                {
                    values[i] = props[i].GetValue(item, null);
                }
                tb.Rows.Add(values);
            }
            return tb;
        }


        /// <summary>
        /// Exports active users whose Roles value is not exactly patientuser, with the newest
        /// SignIn audit time per user, sorted oldest first, as an xlsx attachment; when no SignIn
        /// audits exist nothing is written.
        /// </summary>
        public void GetAndExportLastUserLogin()
        {

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // request all the sign in audit records and only get the max date time for each user
                var AllAuditRecords = unitOfWork.DbContext.Audits.Where(x => x.Action == "SignIn")
                  .GroupBy(x => x.CUID)
                  .Select(g => new { UserID = g.Key, LastLoginDate = g.Max(x => x.CreatedDt) })
                  .ToList();

                if (AllAuditRecords.Any())
                {
                    // get all active non-patient users, to catch the ones that never logged in
                    var NullLastLogins = unitOfWork.DbContext.Users.Where(x => x.Status == "Active" && x.Roles != "patientuser").ToList();


                    List<UsersLastLogins> AllUsersLastLogins = new List<UsersLastLogins>();

                    foreach (var audit in AllAuditRecords)
                    {
                        // One query per audited user; a CUID whose user is inactive or a patient
                        // user is dropped here.
                        User CurrentUser = unitOfWork.DbContext.Users.Where(y => y.UserID == audit.UserID && (y.Status == "Active" && y.Roles != "patientuser")).FirstOrDefault();
                        if (CurrentUser != null)
                        {
                            AllUsersLastLogins.Add(new UsersLastLogins(CurrentUser, audit.LastLoginDate));
                        }
                    }

                    foreach (User u in NullLastLogins)
                    {
                        if (!AllUsersLastLogins.Any(y => y.UserID == u.UserID))
                        {
                            // Users with no SignIn audit get DateTime.MinValue, so the sort below
                            // puts them first.
                            AllUsersLastLogins.Add(new UsersLastLogins(u));
                        }
                    }

                    AllUsersLastLogins = AllUsersLastLogins.OrderBy(x => x.LastLogin).ToList();


                    // explode for export

                    DataTable dt;
                    List<string> excludeColumns = new List<string>();
                    // The exclude list is empty, so every UsersLastLogins property becomes a
                    // column.
                    dt = ToDataTable<UsersLastLogins>(AllUsersLastLogins, excludeColumns);

                    // start creating the xls. first of all, declare the spreadsheet's 'package'
                    using (ExcelPackage pck = new ExcelPackage())
                    {

                        // then, create a spreadsheet within that package
                        ExcelWorksheet ws = pck.Workbook.Worksheets.Add("Sheet1");

                        //Loading Column Headings
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            // EPPlus cells are 1-based, so row 1 holds headers and table row i
                            // goes to sheet row i + 2.
                            ws.Cells[1, i + 1].Value = dt.Columns[i].ColumnName;
                        }

                        // now, loop thru each row of the table, and each column in that row, adding to the spreadsheet
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            for (int j = 0; j < dt.Columns.Count; j++)
                            {
                                if (dt.Columns[j].DataType == typeof(DateTime))
                                {
                                    DateTime Dated = (DateTime)dt.Rows[i][j];
                                    // DateTime.MinValue has year 1, so a never-signed-in user's
                                    // LastLogin cell stays empty while other dates are written as
                                    // dd/MM/yyyy text.
                                    if (Dated.Year > 1)
                                        ws.Cells[i + 2, j + 1].Value = Dated.ToString("dd/MM/yyyy");
                                }
                                else
                                    ws.Cells[i + 2, j + 1].Value = dt.Rows[i][j];
                            }
                        }

                        // get the binary for the spreadsheet
                        byte[] byteArray = pck.GetAsByteArray();

                        // send it to the browser / client
                        HttpContext.Current.Response.Clear();
                        HttpContext.Current.Response.ClearHeaders();
                        HttpContext.Current.Response.ClearContent();
                        HttpContext.Current.Response.Buffer = true;
                        HttpContext.Current.Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";

                        HttpContext.Current.Response.AddHeader("content-disposition",
                            "attachment;filename=ActiveUsersLastLoginExport.xlsx");

                        HttpContext.Current.Response.OutputStream.Write(byteArray, 0, byteArray.Length);
                        // End stops the rest of the page from writing into the downloaded file.
                        HttpContext.Current.Response.End();
                        
                    }

                }
            }


        }




        /// <summary>
        /// Row shape for the export; the one-argument constructor marks a user who never signed in
        /// with DateTime.MinValue.
        /// </summary>
        public class UsersLastLogins
        {
            public int UserID { get; set; }
            public string Username { get; set; }
            public string Firstname { get; set; }
            public string Lastname { get; set; }
            public string Email { get; set; }
            public DateTime CreatedDt { get; set; }
            public DateTime LastLogin { get; set; }

            public UsersLastLogins(User x)
            {
                SetUserDate(x);
                LastLogin = DateTime.MinValue;
            }

            public UsersLastLogins(User x, DateTime LastLoginDate)
            {
                SetUserDate(x);
                LastLogin = LastLoginDate;
            }

            private void SetUserDate(User x)
            {
                this.UserID = x.UserID;
                this.Username = x.UserName;
                CreatedDt = x.CreatedDt;
                this.Email = x.Email;
                Firstname = x.FirstName;
                Lastname = x.LastName;
            }
        }











        /// <summary>
        /// Loads the meeting with ID 389, if present, and copies its DateTime into a local.
        /// </summary>
        private void TestDateTimeServerToLocal()
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                VMeeting Appointment = unitOfWork.DbContext.VMeetings.Where(x => x.VMeetingID == 389).FirstOrDefault();

                if (Appointment != null)
                {
                    DateTime t = Appointment.DateTime;
                }
             }
        }




        private utility _SOEWS;
        /// <summary>
        /// Created on first use and then reused, so the single cookie container carries cookies
        /// from the AndroidAuth call into the following schedulerReminder call.
        /// </summary>
        private utility SOEWS
        {
            get
            {
                if (_SOEWS == null)
                {
                    _SOEWS = new utility();
                    _SOEWS.Timeout = 600000;
                    _SOEWS.CookieContainer = new CookieContainer();
                }
                return _SOEWS;
            }
        }


        // this method emulates a "service" that authenticates as a service admin and sends the
        // scheduler reminder for the most recent scheduled appointment
        private void schedulerReminderTest()
        {
            // this stuff is creating a temporary UnitOfWorkScope for the soon-to-follow querying for (hopefully) a service account
            try
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    // we have to use an SA to authenticate eachother at the web services layer (for now)
                    User saUser = unitOfWork.DbContext.Users.Where(u => u.Roles.Contains("serviceadmin")).FirstOrDefault();
                    if (saUser == null)
                    {
                        throw new Exception("Unable to locate a Service Admin account");
                    }

                    SAUsername = saUser.UserName;
                    SAPassword = saUser.Password;

                }
            }
            catch (Exception)
            {
                // With no service admin account the method returns quietly, without calling the
                // service.
                return;
            }

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                DateTime howLongAgo = DateTime.Now.AddDays(1);
                DateTime dt = DateTime.Now;

                // The highest ScheduleAppointmentID is treated as the most recent appointment.
                ScheduleAppointment sc = unitOfWork.DbContext.ScheduleAppointments.OrderByDescending(x => x.ScheduleAppointmentID).FirstOrDefault();

                if (sc != null)
                {
                    AndroidAuthClassResponse auth = SOEWS.AndroidAuth(this.SAUsername, this.SAPassword);
                    // The reminder request is sent only after authentication succeeds.
                    if (auth.Authenticated)
                    {
                        SOEWS.schedulerReminder(new SchedulerReminderRequest { ScheduleAppointmentID = sc.ScheduleAppointmentID });
                    }
                }
            }
        }



		/// <summary>
		/// Reads UserID from session and queries the data layer on every access; returns null when
		/// the session holds no user.
		/// </summary>
		public User CurrentUser
		{
			get
			{
				if(Session["UserID"] != null)
				{
					int userID = Convert.ToInt32(Session["UserID"]);

					return SecondOpinionBus.Instance.Dal.GetUserByUserID(userID);
				}
				else
					return null;
			}
		}


        // these are unused junk, it's test code
        public class attendeeEmails
        {
            public string email { get; set; }
        }



    }

}
