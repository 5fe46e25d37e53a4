/*
 * Server side of a scheduling page that hands data to client-side script. On load it checks the
 * user's role, then writes permission flags, view mode, date format, attendee candidates,
 * translated strings and Zoom callout options into hidden fields, as plain strings or JSON. It
 * also binds the user's saved availability windows to a list view through the nested
 * AvailabilityInfo display class. Page_Load fixes the order of these steps: the date format must
 * be stored before the availability list is built, because that list formats its dates with it.
 * Database reads happen inside short UnitOfWorkScope blocks.
 */
using System; using System.Linq; using System.Linq.Expressions; using System.Data; using System.Configuration; using System.Collections; using System.Reflection;using System.Collections.Generic; using System.Collections.Specialized; using System.Web;  using System.Web.Security; using System.Web.UI; using System.Web.UI.WebControls; using System.Web.UI.WebControls.WebParts; 
using System.Web.UI.HtmlControls;
using SecondOpinion; using LanraZo; using SecondOpinion.Dal;
using System.Web.Services;
using LanraZo.Web.FormInput;
using LanraZo.Util;
using log4net;
using System.Web.Hosting;
using System.Collections.Concurrent;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using Microsoft.CSharp.RuntimeBinder;
using Binder = Microsoft.CSharp.RuntimeBinder.Binder;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Spire.License;
using SecondOpinion.ws;
using static SecondOpinion.ws.utility;


namespace SecondOpinion
{
    public class scheduler2 : SOBasePage
    {
        /// <summary>
        /// Created at the very start of Page_Load, before the role check or any control is touched.
        /// </summary>
        FormInputManager _FormInputManager;

        protected ScriptManagerProxy ScriptManagerProxy1;
        protected HiddenField hfCanCreateMeeting;
        protected HiddenField hfViewMode;
        protected HiddenField hfOverrideSchedRestriction;
        protected HiddenField hidIsEditing;
        protected HiddenField hfToLocalTime;
        protected HiddenField hfDateFormat;
        /// <summary>
        /// The hCompUTC fields sit beside the availability and appointment date and time text
        /// boxes; nothing in this class writes to them.
        /// </summary>
        protected HiddenField hCompUTCtxtAvailHoursStart;
        protected HiddenField hCompUTCtxtAvailHoursEnd;
        protected HiddenField hCompUTCtxtAvailDateStart;
        protected HiddenField hCompUTCtxtAvailDateEnd;
        protected HiddenField hCompUTCtxtSAApptDate;
        protected HiddenField hCompUTCtxtSAApptStartTime;
        protected HiddenField hCompUTCtxtSAApptEndTime;
        /// <summary>
        /// hf_Attendees receives the attendee JSON from loadAttendeeList; hf_Specialists and
        /// hf_Patients are not assigned in this class.
        /// </summary>
        protected HiddenField hf_Attendees;
        protected HiddenField hidCanCustomize;
        protected HiddenField hfShowZoomHostKey;
        protected HiddenField hfShowZoomPassword;
        protected HiddenField hfJSTranslations;
        protected HiddenField hfIsCoordinator;
        protected HiddenField hfCurrrentUserID;
        protected HiddenField hf_Specialists;
        protected HiddenField hf_Patients;
        protected Literal Literal1;
        protected Literal Literal2;
        protected Literal Literal3;
        protected Literal Literal4;
        protected Literal Literal5;
        protected FormInputField fiSASite;
        protected TextBox ddlSASites_Search;
        protected FormInputField fiSASpecialist;
        protected TextBox ddlSASpecialists_Search;
        protected TextBox catDDLSASpecialists;
        protected FormInputField fiSATitle;
        protected TextBox txtSATittle;
        protected FormInputField fiSADescription;
        protected TextBox txtSADescription;
        protected FormInputField fiSADate;
        protected TextBox txtSAApptDate;
        protected FormInputField fiSATime;
        protected TextBox txtSAApptStartTime;
        protected TextBox txtSAApptEndTime;
        protected Label Label1;
        protected FormInputField fiSAVidMeetings;
        protected Literal Literal6;
        protected Literal Literal7;
        protected Literal Literal8;
        protected Literal Literal9;
        protected Literal Literal10;
        protected FormInputField fiSAInclude;
        protected FormInputField fiZoomCallout;
        protected TextBox ddlZoomCalloutList_Search;
        protected FormInputField fiSAPatient;
        protected TextBox ddlSAPatients_Search;
        protected TextBox catDDLSAPatients;
        protected FormInputField fiSAReferral;
        protected TextBox ddlSAReferrals_Search;
        protected FormInputField FormInputField1;
        protected Literal Literal11;
        protected LinkButton lnkGroupPredefined;
        protected LinkButton lnkGroupCreate;
        protected HtmlInputText ddlGroups1;
        protected HtmlSelect GroupSiteList;
        protected LinkButton lnkGroupSave;
        protected LinkButton lnkGroupDelete;
        protected FormInputField fiSAAttendees;
        protected TextBox txtAddAttendee;
        protected ListBox lstAttendees;
        protected FormInputField fiSASendNotifications;
        protected Literal Literal12;
        protected FormInputField fiSASendNotificationsToMyself;
        protected Literal Literal13;
        protected FormInputField FormInputField2;
        protected HtmlInputButton btnAddAppointment;
        protected FormInputField fiDaysAvail;
        protected FormInputField fiHours;
        protected TextBox txtAvailHoursStart;
        protected TextBox txtAvailHoursEnd;
        protected Label lblTimeZone2;
        protected FormInputField fiAvailDates;
        protected TextBox txtAvailDateStart;
        protected TextBox txtAvailDateEnd;
        protected FormInputField fiAddbtn;
        /// <summary>
        /// Filled by loadCurrentAvailability with one AvailabilityInfo row per availability window
        /// of the current user.
        /// </summary>
        protected ListView lstvCurrentAvailability;
        protected TextBox txtDateJumper;
        protected TextBox txtNewCategory;
        protected ListBox lstCategory;
        protected ListBox lstCategoryRemoved;
        protected Button SubmitCategories;

        /// <summary>
        /// String-only, serializable view of one schedule availability; every value is formatted
        /// before binding, so the list view needs no further conversion.
        /// </summary>
        [Serializable]
        public class AvailabilityInfo
        {
            /// <summary>
            /// Backing fields for the properties below; any field not set by the initializer stays
            /// null.
            /// </summary>
            String _Days, _HourStart, _HourEnd, _DateStart, _DateEnd, _ID;

            public String Days
            {
                get { return _Days; }
                set { _Days = value; }
            }

            public String HourStart
            {
                get { return _HourStart; }
                set { _HourStart = value; }
            }

            public String HourEnd
            {
                get { return _HourEnd; }
                set { _HourEnd = value; }
            }


            public String DateStart
            {
                get { return _DateStart; }
                set { _DateStart = value; }
            }

            public String DateEnd
            {
                get { return _DateEnd; }
                set { _DateEnd = value; }
            }

            public String ID
            {
                get { return _ID; }
                set { _ID = value; }
            }

            /// <summary>
            /// The parameterless constructor lets the object initializer in loadCurrentAvailability
            /// fill the properties.
            /// </summary>
            public AvailabilityInfo()
            {

            }
        }



        /////////////////////////////////////////////////////////////
        protected void Page_Load(object sender, EventArgs e)
        {

            _FormInputManager = FormInputManager.InitInstance(this);

            // ensures only the following roles can access this page
            Security.VerifyUserInAnyRole(new string[] { "serviceadmin", "supersiteadmin", "siteuser" });

            hfOverrideSchedRestriction.Value = false.ToString();
            // Replaces the false written just above with the string True or False from
            // bool.ToString. Contains is a substring test, so any Roles string including
            // serviceadmin or supersiteadmin qualifies, as does any coordinator.
            hfOverrideSchedRestriction.Value =
                ((CurrentUser.Roles.Contains("serviceadmin") || CurrentUser.Roles.Contains("supersiteadmin")
                || CurrentUser.CoordinatorAttr) ? true : false).ToString();

            // bool.ToString gives True or False, and that casing is what the script receives.
            hfCanCreateMeeting.Value = CurrentUser.CreateMeetings.ToString();
            // Coordinator is the default. Specialist wins when a user has both flags, and a user
            // with neither flag stays Coordinator.
            hfViewMode.Value = "Coordinator";            
            if (CurrentUser.Specialist)
            {
                hfViewMode.Value = "Specialist";
            }
            else if (CurrentUser.CoordinatorAttr)
            {
                hfViewMode.Value = "Coordinator";
            }


            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // If there is no default site, or its DateFormat is null, hfDateFormat is left
                // unchanged.
                Site defaultSite = Bus.GetDefaultSite(CurrentUser);
                if (defaultSite != null && defaultSite.DateFormat != null)
                {
                    // Must be set before loadCurrentAvailability runs, since that method passes
                    // this value as the DateTime format string for the availability dates.
                    hfDateFormat.Value = defaultSite.DateFormat.ToString();
                }

            }

            // POPULATE ATTENDEES
            loadAttendeeList();

            // POPULATE USER'S CURRENT AVAILABILITY
            loadCurrentAvailability();

            // Load Report Customization Permission
            bool allowCust = CurrentUser.CustomizeAttr;
            // Written as the literals True and False, which match the bool.ToString casing of the
            // other flags.
            if (!allowCust) { hidCanCustomize.Value = "False"; }
            else { hidCanCustomize.Value = "True"; }

            // Zoom Host Key
            hfShowZoomHostKey.Value = Bus.GetShowZoomHostKey().ToString().ToLower();
            
            // Zoom Password
            hfShowZoomPassword.Value = Bus.GetShowZoomPassword().ToString().ToLower();

            // Translated JS text
            AddTranslatedTextForJS();

            // Also a substring test: Roles values such as serviceadmin or supersiteadmin contain
            // admin, so they set this flag too. For anyone else the field is not assigned here.
            if (CurrentUser.CoordinatorAttr || CurrentUser.Roles.Contains("admin"))
            {
                hfIsCoordinator.Value = "True";
            }

            hfCurrrentUserID.Value = CurrentUser.UserID.ToString();

            ClientScript.RegisterHiddenField("hfScheduleTimeIncrementStepMinutes", Bus.GetScheduleTimeIncrementStepMinutes().ToString()); // for javascript display purposes

            // Runs last; it may make the callout field visible and registers its own hidden input.
            SetZoomCalloutList();
        }

        ///////////////////////////////////////////////////////////
        private void SetZoomCalloutList()
        {
            // Hidden by default. It is shown only when the callout list is non-null and non-empty,
            // so a null or empty list leaves neither the field nor any data on the page.
            fiZoomCallout.Visible = false;

            List<ZoomCallout.CalloutInfo> callouts = ZoomCallout.CalloutListFactoryController.GetCalloutList();

            if (callouts != null && callouts.Count > 0)
            {
                fiZoomCallout.Visible = true;
                // The whole callout list is serialized to JSON into a hidden input named after the
                // ddlZoomCalloutList_Search box.
                ClientScript.RegisterHiddenField("hfddlZoomCalloutList_Search_Data", JsonConvert.SerializeObject(callouts));
            }
        }

        ///////////////////////////////////////////////////////////
        private void AddTranslatedTextForJS()
        {
            // Maps each key to the gResources text stored under the same key. The as string cast
            // yields null for a missing or non-string resource, and Json.NET writes that as a JSON
            // null rather than failing.
            Dictionary<string, string> jstranlations = new Dictionary<string, string>{
                {"String_NoApptToDisplay", GetGlobalResourceObject("gResources", "String_NoApptToDisplay") as string},
                {"String_AddAppointment", GetGlobalResourceObject("gResources", "String_AddAppointment") as string},
                {"String_SubmitAppointment", GetGlobalResourceObject("gResources", "String_SubmitAppointment") as string},
                {"String_SubmitClone", GetGlobalResourceObject("gResources", "String_SubmitClone") as string},
                {"String_EditAppointment", GetGlobalResourceObject("gResources", "String_EditAppointment") as string},
                {"String_CloneAppointment", GetGlobalResourceObject("gResources", "String_CloneAppointment") as string},
                {"lblSchedApptWarning_Clone", GetGlobalResourceObject("gResources", "lblSchedApptWarning_Clone") as string},
                {"lblSchedApptWarning_Appointment", GetGlobalResourceObject("gResources", "lblSchedApptWarning_Appointment") as string},
                {"GroupSitePlaceholder", GetGlobalResourceObject("gResources", "GroupSitePlaceholder") as string},
                {"String_Clone", GetGlobalResourceObject("gResources", "String_Clone") as string},
                {"String_Month", GetGlobalResourceObject("gResources", "String_Month") as string},
                {"String_TimelineDay", GetGlobalResourceObject("gResources", "String_TimelineDay") as string},
                {"String_TimelineMonth", GetGlobalResourceObject("gResources", "String_TimelineMonth") as string},
                {"String_Today", GetGlobalResourceObject("gResources", "String_Today") as string},
                {"String_FieldOnlyAcceptsEmail", GetGlobalResourceObject("gResources", "String_FieldOnlyAcceptsEmail") as string},
                {"lblSchedApptWarning_NoAccess", GetGlobalResourceObject("gResources", "lblSchedApptWarning_NoAccess") as string},

            };

            // The whole map reaches the script as a single JSON object in hfJSTranslations.
            hfJSTranslations.Value = JsonConvert.SerializeObject(jstranlations);
        }


        ///////////////////////////////////////////////////////////
        private void loadAttendeeList()
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // IDs of the sites the user can reach, materialised to a list so the query below
                // can test membership with Contains.
                var AllSSASites = Bus.GetUserAccessibleSites(CurrentUser).Select(x => x.SiteID).ToList();

                CategoriesResponse categoriesResponse = new CategoriesResponse();
                // Active users assigned to at least one of those sites, with Distinct applied to
                // the users before projection. Each becomes a CategoryInfo whose CategoryID is the
                // user ID and whose Name is the fixed tag _Attendees. Its Value is built as "
                // (First Last) email": for FirstName A, LastName B and Email e it is " (A B) e",
                // leading space included.
                categoriesResponse.Categories = scope.DbContext.Users.Where(u => u.Status == "Active" &&
                        u.Sites.Any(x => AllSSASites.Contains(x.SiteID))
                    ).Distinct()
                    .Select(u => new CategoryInfo { CategoryID = u.UserID, Name = "_Attendees", Value = " (" + u.FirstName + " " + u.LastName + ") " + u.Email }).ToArray();
                // The whole response object is serialized, so the script finds the array under its
                // Categories property.
                hf_Attendees.Value = JsonConvert.SerializeObject(categoriesResponse);
            }
        }

        ///////////////////////////////////////////////////////////
        private void loadCurrentAvailability()
        {
            IList<AvailabilityInfo> AvInfo = new List<AvailabilityInfo>();

            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {

                // Hours use 24-hour HH:mm plus the server's local time-zone abbreviation, so 14:30
                // becomes "14:30 " followed by the abbreviation. A date whose year is 1, as with
                // default(DateTime), is shown as an empty string; any other date is formatted with
                // hfDateFormat.Value. The ID is kept as text for the list view.
                AvInfo = CurrentUser.ScheduleAvailabilities
                    .Select(
                    a => new AvailabilityInfo
                    {

                        Days = a.Days,
                        HourStart = a.HourStart.ToString("HH:mm") + " " + TimeZoneAbbreviation.TimeZoneAbbr(TimeZoneInfo.Local),
                        HourEnd = a.HourEnd.ToString("HH:mm") + " " + TimeZoneAbbreviation.TimeZoneAbbr(TimeZoneInfo.Local),
                        DateStart = (a.DateStart.Year > 1 ? a.DateStart.ToString(hfDateFormat.Value) : ""),
                        DateEnd = (a.DateEnd.Year > 1 ? a.DateEnd.ToString(hfDateFormat.Value) : ""),
                        ID = a.ScheduleAvailabilityID.ToString()
                    }
                    ).ToList();

            }

            // Bound on every load, postbacks included, because Page_Load does not check
            // IsPostBack.
            lstvCurrentAvailability.DataSource = AvInfo;
            lstvCurrentAvailability.DataBind();

        }

        ///////////////////////////////////////////////////////////
        protected void lstvCurrentAvailability_ItemDataBound(object sender, ListViewItemEventArgs e)
        {
        }


    }//end class
}//end namespace
