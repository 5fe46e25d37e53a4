/*
 * Builds a dashboard list of the video meetings that fall within the viewer's current local day,
 * filtered by the viewer's roles, selected sites and meeting assignment. On each load,
 * DetermineView first writes configuration flags into hidden fields and registers a startup script
 * that hides columns. Then loadList turns the client's day into server-time bounds, queries
 * meetings, filters them in memory and projects each one into a VideoMeetingsInfo row bound to the
 * ListView. As each row binds, lstvVideoMeetings_ItemDataBound attaches client-side click handlers
 * to its links, using attributes that the markup places on them. ShouldIncludeMeeting and
 * IsMyMeeting are static and get the bus and user as parameters, so they depend only on their
 * arguments.
 */
using System;
using System.Data;
using LanraZo.Web;
using System.Web.Security;
using System.Collections.Generic;
using System.Linq;

namespace SecondOpinion.Dashboard
{
    public class WVideoMeetings : SOBasePage
    {
        private void DetermineView()
        {
            // Empty when the column should stay visible; otherwise this call is appended to the
            // startup script assembled below.
            string useSpecialistColumnHideScript = ShouldShowSpecialistColumn() ? "" : "HideSpecialistColumn();" ;
            
            // Written as the lowercase literals "true"/"false", the same form the two Zoom flags
            // below produce.
            ShowReadyToggle.Value = Bus.GetUseVMDashboardReadyToggle() ? "true" : "false";

            bool showPwd = Bus.GetShowZoomPassword();
            bool showHostKey = Bus.GetShowZoomHostKey();
            
            // bool.ToString gives "True"/"False", so lowering keeps all three hidden fields in one
            // format.
            ShowZoomPassword.Value = showPwd.ToString().ToLower();
            ShowZoomHostKey.Value = showHostKey.ToString().ToLower();

            // Only whether a callout list exists matters, not what it contains; an empty but
            // non-null list still keeps the translation column.
            bool hasCalloutZoomLink = ZoomCallout.CalloutListFactoryController.GetCalloutList() != null; 

            string useZoomTranslationHideScript = "";  
            if (!hasCalloutZoomLink)
            {
                useZoomTranslationHideScript = "HideTranslationColumn();";
            }

            // DetermineZoomViews always runs first and the hide calls follow it; for example, a
            // plain user with no callout list gets
            // "DetermineZoomViews();HideSpecialistColumn();HideTranslationColumn();".
            string useZoomHideScript = "DetermineZoomViews();" + useSpecialistColumnHideScript + useZoomTranslationHideScript;
  
            System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), 
                "DetermineZViews", useZoomHideScript, true);
        }

        private bool ShouldShowSpecialistColumn()
        {
            // These are the same roles and coordinator flag that ShouldIncludeMeeting uses to
            // admit meetings owned by other users, so the specialist column shows only to users
            // who can see such meetings.
            if (this.CurrentUser.Roles.Contains("serviceadmin") ||
                this.CurrentUser.Roles.Contains("supersiteadmin") || 
                this.CurrentUser.CoordinatorAttr
                ) 
            {
                return true;
            }

            return false;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // There is no postback check, so every request rebuilds the view script and re-queries
            // and rebinds the list.
            DetermineView();
            loadList();
        }

        /// <summary>
        /// Flattened display row: each flag is kept both as an image path for the icon and as a
        /// "TRUE"/"FALSE" text form.
        /// </summary>
        [Serializable]
        private class VideoMeetingsInfo
        {
            public string MeetingID { get; set; }
            public string Summary { get; set; }
            public string Patient { get; set; }
            public string Specialty { get; set; }
            public int ReferralID { get; set; }
            public int PatientID { get; set; }
            public string MeetingDateTime { get; set; }
            public int MeetingDuration { get; set; }
            public string Status { get; set; }
            public string StatusString { get; set; }
            public string MeetingURL { get; set; }
            public string IsAssignedToMe { get; set; }
            public string IsAssignedToMeString { get; set; }
            public string MeetingHostKey { get; set; }
            public string MeetingPassword { get; set; }
            public string Specialist { get; set; }
            public string Ready { get; set; }
            public string ReadyString { get; set; }
            
            public VideoMeetingsInfo(VMeeting m, UnitOfWorkScope unitOfWork, WVideoMeetings parentClass, User currentUser)
            {
                MeetingID = m.id;
                // The title of the scheduled appointment is preferred; the referral summary is
                // used only when there is no appointment.
                Summary = m.SchedAppt == null ? m.Referral.Summary : m.SchedAppt.Title;
                Patient = parentClass.GetPatientName(m);
                Specialty = m.Referral == null ? "" : m.Referral.Specialty.Name;
                // -1 means no referral; the row-binding handler only wires the summary link when
                // the parsed ID is above zero.
                ReferralID = m.Referral == null ? -1 : m.Referral.ReferralID;
                // -1 when the meeting has no appointment or the appointment has no patient.
                PatientID = (m.SchedAppt == null || m.SchedAppt.Patient == null) ? -1 : m.SchedAppt.Patient.PatientID;
                MeetingDateTime = GetClientDateTimeDisplay(m.DateTime);
                MeetingDuration = m.Duration;
                Status = m.Status ? "~/images/active-16.png" : "~/images/inactive-16.png";
                StatusString = m.Status ? "TRUE" : "FALSE";
                MeetingURL = m.JoinURL;
                // IsMyMeeting is evaluated separately for the icon and for the text form, so its
                // email lookups run twice per row.
                IsAssignedToMe = WVideoMeetings.IsMyMeeting(m, unitOfWork, SecondOpinionBus.Instance, currentUser) ? 
                    "~/images/active-16.png" : "~/images/inactive-16.png";
                IsAssignedToMeString = WVideoMeetings.IsMyMeeting(m, unitOfWork, SecondOpinionBus.Instance, currentUser) ? 
                    "TRUE" : "FALSE";
                MeetingHostKey = m.HostKey;
                MeetingPassword = m.MeetingPassword;
                Specialist = m.SchedAppt == null ? "" : m.SchedAppt.User.LastName + ", " + m.SchedAppt.User.FirstName;
                // Every row starts as not ready; nothing in this page sets it to ready.
                Ready = "~/images/inactive-16.png";
                ReadyString = "FALSE";
            }

            /// <summary>
            /// ToUniversalTime treats the stored value as server-local time, then converts it to
            /// the client's zone and formats it as month/day/year with 24-hour time followed by the
            /// zone abbreviation.
            /// </summary>
            private string GetClientDateTimeDisplay(DateTime serverDateTime)
            {
                DateTime serverTimeUtc = serverDateTime.ToUniversalTime();
                SOTimeZoneHelpers.SOTimeZoneInfo tzInfo = SOTimeZoneHelpers.GetClientTimeZoneInfo();
                TimeZoneInfo clientTimeZone = IanaWindowsTimeZoneMap.FindTimeZoneInfo(tzInfo.clientTimeZoneIANA);
                var clientTimeLocal = IanaWindowsTimeZoneMap.UtcToClientLocal(serverTimeUtc, clientTimeZone);
                return clientTimeLocal.ToString("MM/dd/yyyy HH:mm") + " " + TimeZoneAbbreviation.TimeZoneAbbr(clientTimeZone);
            }
        }

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.HiddenField ShowZoomPassword;
        protected System.Web.UI.WebControls.HiddenField ShowZoomHostKey;
        protected System.Web.UI.WebControls.HiddenField ShowReadyToggle;
        protected System.Web.UI.WebControls.ListView lstvVideoMeetings;

        /// <summary>
        /// Filled by loadList and used directly as the ListView's data source.
        /// </summary>
        private IList<VideoMeetingsInfo> videoMeetings;

        /// <summary>
        /// Finds the client's calendar day, converts its bounds to UTC and then to server-local
        /// time, matching the server-local reading GetClientDateTimeDisplay applies to meeting
        /// times.
        /// </summary>
        private void loadList()
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                SOTimeZoneHelpers.SOTimeZoneInfo tzInfo = SOTimeZoneHelpers.GetClientTimeZoneInfo();
                string tzIANA= tzInfo.clientTimeZoneIANA;
                TimeZoneInfo clientTimeZone = IanaWindowsTimeZoneMap.FindTimeZoneInfo(tzIANA);
                
                DateTime serverUTCNow = DateTime.UtcNow;
                DateTime serverNowInClientLocal = IanaWindowsTimeZoneMap.UtcToClientLocal(serverUTCNow, clientTimeZone);

                // dates for client day
                DateTime dt = serverNowInClientLocal.Date;
                // The day is half-open: it starts at local midnight and ends before the next local
                // midnight, so a meeting exactly at the next midnight belongs to tomorrow.
                DateTime dtNextDay = dt.AddDays(1);
                DateTime clientDayStart = IanaWindowsTimeZoneMap.ClientLocalToUtc(
                    dt, clientTimeZone, tzInfo.clientTimeZoneOffset);
                DateTime clientDayEnd = IanaWindowsTimeZoneMap.ClientLocalToUtc(
                    dtNextDay, clientTimeZone, tzInfo.clientTimeZoneOffset);

                // dates for server day
                DateTime serverDayStart = clientDayStart.ToLocalTime();
                DateTime serverDayEnd = clientDayEnd.ToLocalTime();

                // This site list is used by the site filter below.
                List<int> sitesToUse = CDM.GetSitesToUse(Request, CurrentUser, Bus, unitOfWork);
    
                // Only the date range is translated to the database query; after the ToList, the
                // role filter and site filter run in memory because they call C# methods. If more
                // than one site is selected, every meeting passes the site filter. With one site
                // or none, only meetings whose appointment is at a listed site pass, so meetings
                // without an appointment are dropped.
                var queryCriteria = unitOfWork.DbContext.VMeetings.Where(
                    m => (m.DateTime >= serverDayStart) && (m.DateTime < serverDayEnd) ).ToList().
                    Where<VMeeting>(m => ShouldIncludeMeeting(m, unitOfWork, SecondOpinionBus.Instance, this.CurrentUser)).
                    Where<VMeeting>(m => (sitesToUse.Count > 1) || (m.SchedAppt != null && sitesToUse.Contains(m.SchedAppt.Site.SiteID))).
                    Select(m => new VideoMeetingsInfo(m, unitOfWork, this, this.CurrentUser));
                // Materialised inside the using block because the row constructor walks related
                // entities and passes the unit of work to IsMyMeeting.
                videoMeetings = queryCriteria.ToList();
            }


            // bind info to list
            lstvVideoMeetings.DataSource = videoMeetings;
            lstvVideoMeetings.DataBind();
        }

        /// <summary>
        /// Checks run in order and the first match wins. A serviceadmin sees everything. A
        /// supersiteadmin sees meetings whose appointment owner is in a site the user can access.
        /// Anyone sees their own meetings. A coordinator needs both site access and team access.
        /// </summary>
        public static bool ShouldIncludeMeeting(VMeeting m, UnitOfWorkScope unitOfWork, ISecondOpinionBus Bus, User user)
        {
            if (user.Roles.Contains("serviceadmin"))
            {
                return true;
            }
            if (user.Roles.Contains("supersiteadmin"))
            {
                if (m.SchedAppt.User.Sites.Any(x => Bus.UserHasAccessToSite(user, x, false)))
                {
                    return true;
                }
            }
            if (IsMyMeeting(m, unitOfWork, Bus, user))
            {
                return true;
            }
            // A coordinator who fails the site check falls through to false.
            if (user.CoordinatorAttr)
            {
                if (m.SchedAppt.User.Sites.Any(x => Bus.UserHasAccessToSite(user, x, false)))
                {
                    if (m.SchedAppt.Patient != null)
                    {
                        // With a patient, both patient access and team access to the appointment
                        // owner are needed.
                        return Bus.UserHasAccessToPatient(user, m.SchedAppt.Patient) && Bus.UserHasAccessToUserByTeam(user, m.SchedAppt.User);
                    }
                    else
                    {
                        // Without a patient, access to the owner's default site stands in for
                        // patient access.
                        return Bus.UserHasAccessToSite(user, Bus.GetDefaultSite(m.SchedAppt.User), false) && Bus.UserHasAccessToUserByTeam(user, m.SchedAppt.User);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A meeting counts as the user's if they own the appointment, or if their email occurs
        /// within the attendee text or within the appointment's group email CSV; both email tests
        /// are plain substring matches.
        /// </summary>
        public static bool IsMyMeeting(VMeeting m, UnitOfWorkScope unitOfWork, ISecondOpinionBus Bus, User user)
        {
            if (m.SchedAppt != null && m.SchedAppt.User.UserID == user.UserID)
            {
                return true;
            }
            // An empty email is skipped because "" is contained in every string and would match
            // every meeting.
            if (user.Email != null && user.Email != "")
            {
                if (m.Attendee.Contains(user.Email))
                {
                    return true;
                }
                string emails = m.SchedAppt == null ? "" : ws.utility.GetCSVGroupEmails(m.SchedAppt.Groups, unitOfWork);
                if (emails.Contains(user.Email))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Produces "Last, First (VisibleID)" and drops missing parts; for example, last name "L",
        /// first "F" and ID "7" give "L, F (7)", and only ID "7" gives "(7)".
        /// </summary>
        private string GetPatientName(VMeeting m)
        {
            string pFirstName = "";
            string pLastName = "";
            string pVisibleID = "";
            bool gotPatientFromSA = false;
            if (m.SchedAppt != null)
            {
                if (m.SchedAppt.Patient != null)
                {
                    pFirstName = m.SchedAppt.Patient.FirstName;
                    pLastName = m.SchedAppt.Patient.LastName;
                    pVisibleID = m.SchedAppt.Patient.VisibleID;
                    gotPatientFromSA = true;
                }
            }
            // The referral's patient is used only when the appointment has no patient; an
            // appointment patient with blank names does not fall back.
            if (!gotPatientFromSA)
            {
                if (m.Referral != null)
                {
                    if (m.Referral.Patient != null)
                    {
                        pFirstName = m.Referral.Patient.FirstName;
                        pLastName = m.Referral.Patient.LastName;
                        pVisibleID = m.Referral.Patient.VisibleID;
                    }
                }
            }
            string patientName = "";
            if (!String.IsNullOrEmpty(pLastName))
            {
                patientName = pLastName;
            }
            if (!String.IsNullOrEmpty(pFirstName))
            {
                if (String.IsNullOrEmpty(patientName))
                {
                    patientName = pFirstName;
                }
                else
                {
                    patientName += ", " + pFirstName;
                }
            }
            if (!String.IsNullOrEmpty(pVisibleID))
            {
                if (String.IsNullOrEmpty(patientName))
                {
                    patientName = "(" + pVisibleID + ")";
                }
                else
                {
                    patientName += " (" + pVisibleID + ")";
                }
            }
            return patientName;
        }
        /// <summary>
        /// Only data rows carry these links; header and empty-data rows are skipped.
        /// </summary>
        protected void lstvVideoMeetings_ItemDataBound(object sender, System.Web.UI.WebControls.ListViewItemEventArgs e)
        {
            // check ItemType first
            if (e.Item.ItemType == System.Web.UI.WebControls.ListViewItemType.DataItem)
            {
                System.Web.UI.WebControls.LinkButton lnkPatient =
                  (System.Web.UI.WebControls.LinkButton)e.Item.FindControl("lnkPatient");
                if (lnkPatient != null)
                {
                    string patientID = lnkPatient.Attributes["patientID"].ToString();
                    // The handler navigates the grandparent frame's ObjHandler, and its "return
                    // false" stops the LinkButton from posting back.
                    lnkPatient.OnClientClick = 
                        "parent.parent.ObjHandler.navigate('Patient', '" + patientID + "', false);" + 
                        "parent.parent.ObjHandler.selectHomeTab();return false;";
                }
                System.Web.UI.WebControls.LinkButton lnkSummary =
                  (System.Web.UI.WebControls.LinkButton)e.Item.FindControl("lnkSummary");
                if (lnkSummary != null)
                {
                    // Parsed with int.Parse; values of zero or below, such as the -1 for no
                    // referral, leave the link without a client handler.
                    int referralID = int.Parse(lnkSummary.Attributes["referralID"].ToString());
                    if (referralID > 0)
                    {
                        lnkSummary.OnClientClick = 
                            "parent.parent.ObjHandler.navigate('Referral', '" + referralID.ToString() + "', false);" + 
                            "parent.parent.ObjHandler.selectHomeTab();return false;";

                    }
                }
                System.Web.UI.WebControls.LinkButton lnkMeetingID =
                  (System.Web.UI.WebControls.LinkButton)e.Item.FindControl("lnkMeetingID");
                if (lnkMeetingID != null)
                {
                    string meetingURL = lnkMeetingID.Attributes["meetingURL"].ToString();
                    // Opens the join URL in a new window, and "return false" suppresses the
                    // postback.
                    lnkMeetingID.OnClientClick = "window.open('" + meetingURL + "', '_blank');return false;"; 
                }
            }
        }
    }
}
