/*
 * Describes the data the utility web service reads from requests and writes back in responses.
 * Most of it is plain get/set properties with no logic, so serialization alone fills or reads
 * them. A few types add a constructor that copies chosen fields from a domain entity (Patient,
 * Group, Site, Template, Vital, Topic, BroadcastMessage), so a handler can turn a query result
 * into a response in one expression. The tree-shaped types start with an empty children list. At
 * the end, three members of the service class do work of their own: ParentPageUrl derives the site
 * root from HttpContext.Current and so works only while a request is being served,
 * getSiteSpecialists opens its own unit of work to append a specialists node to a user tree, and
 * UpdateMAIDDatabaseInfoDynamically forwards to the medication-checklist routine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace SecondOpinion.ws
{
    // Request/response classes of the utility web service that its methods (the pieces in ws/, soUtility,
    // ws_utility) use but no piece declared, written from their callers and, where one
    // exists, from the client copy of the same class (012 MiviVan.cs, SpeedOfScheduler.cs, Form1.cs;
    // 006 MiviVan). Members only as used; a public parameterless constructor on each, which the
    // SOAP and JSON serializers need.
    public partial class utility
    {
        #region scheduler
        /// <summary>
        /// Asks which specialists are free on one day. Year, month and day come as three separate
        /// ints rather than a DateTime, so nothing here checks that they form a real date. The
        /// caller's zone travels beside them as a minute offset and as a zone name. siteId is a
        /// string here, while the other requests in this file carry site ids as int.
        /// </summary>
        public class schedulerCUAvailabalSpecialistsRequest
        {
            public string siteId { get; set; }
            public int month { get; set; }
            public double timeZoneOffsetMinutes { get; set; }
            public bool includeSubSites { get; set; }
            public int day { get; set; }
            public int patientId { get; set; }
            public int referralId { get; set; }
            public int year { get; set; }
            public string IANA { get; set; }
        }

        public class schedulerCUAvailabilityrequestclass
        {
            public double timeZoneOffsetMinutes { get; set; }
            public string IANA { get; set; }
        }

        public class schedulerSpecialistsAvailRequest
        {
            public string specialistId { get; set; }
            public double timeZoneOffsetMinutes { get; set; }
            public string IANA { get; set; }
        }

        public class singleSiteSpecialistRequest
        {
            public int siteId { get; set; }
        }

        /// <summary>
        /// The new status is sent as its color text, the same StatusColor string that
        /// AvailabilityInfo carries back, so a client can send back a value it displayed.
        /// </summary>
        public class schedulerSetAppointmentStatusRequestClass
        {
            public int AppointmentId { get; set; }
            public string StatusColor { get; set; }
        }

        /// <summary>
        /// The id is text here, while the other appointment ids in this file are int. The offset
        /// travels with it, so the handler can shift the times it returns.
        /// </summary>
        public class geteventidrequestclass
        {
            public string id { get; set; }
            public double timeZoneOffsetMinutes { get; set; }
        }

        /// <summary>
        /// Keeps the daily hour window (hourStart, hourEnd) apart from the span of dates
        /// (dateStart, dateEnd). The offset is carried beside these values and is not applied to
        /// them here. days is one string, not a list.
        /// </summary>
        public class AddAvailabilityRequest
        {
            public DateTime hourStart { get; set; }
            public DateTime hourEnd { get; set; }
            public DateTime dateStart { get; set; }
            public DateTime dateEnd { get; set; }
            public string days { get; set; }
            public double timeZoneOffsetMinutes { get; set; }
        }

        public class DeleteAvailabilityRequest
        {
            public int editAppointmentId { get; set; }
        }

        /// <summary>
        /// The error/msg pair recurs in the delete-appointment, resend and create-appointment
        /// responses. A client tests error and shows msg. Both are left at false and null unless
        /// the handler sets them.
        /// </summary>
        public class DeleteAvailabilityClassResponse
        {
            public bool error { get; set; }
            public string msg { get; set; }
        }

        /// <summary>
        /// Adds the new appointment's id and join link to the error/msg pair. If the handler
        /// doesn't set them, they stay at 0 and null, which is also their value after an error.
        /// </summary>
        public class CreateAppointmentClassResponse
        {
            public bool error { get; set; }
            public string msg { get; set; }
            public string JoinURL { get; set; }
            public int SchedApptID { get; set; }
        }

        /// <summary>
        /// Besides the appointment to remove, it carries the attendees, a description, the patient
        /// and the referral. Its two notification switches are independent: nothing in this class
        /// makes SendNotificationsToMyself depend on SendNotifications.
        /// </summary>
        public class DeleteAppointmentRequest
        {
            public int editAppointmentId { get; set; }
            public int userId { get; set; }
            public string Attendees { get; set; }
            public string description { get; set; }
            public int patientId { get; set; }
            public int referralId { get; set; }
            public bool SendNotifications { get; set; }
            public bool SendNotificationsToMyself { get; set; }
        }

        public class DeleteAppointmentClassResponse
        {
            public bool error { get; set; }
            public string msg { get; set; }
        }

        public class ResendAppointmentRequest
        {
            public int AppointmentId { get; set; }
            public int SiteId { get; set; }
        }

        public class ResendAppointmentClassResponse
        {
            public bool error { get; set; }
            public string msg { get; set; }
        }

        /// <summary>
        /// start and end are strings rather than DateTime. They reach the client exactly as the
        /// handler formatted them, and no serializer date conversion applies.
        /// </summary>
        public class AvailabilityDateRanges
        {
            public string start { get; set; }
            public string end { get; set; }
        }

        /// <summary>
        /// Times are sent as text in start, end, _start and _end, with _startdatetime as the only
        /// DateTime. Nothing in this class keeps these consistent, so a handler that changes one
        /// must set the others itself. ranges and groupIds start as null, unlike the children lists
        /// of the tree types below.
        /// </summary>
        public class AvailabilityInfo
        {
            public string id { get; set; }
            public string resourceId { get; set; }
            public string rendering { get; set; }
            public string start { get; set; }
            public string end { get; set; }
            public string dow { get; set; }
            public string className { get; set; }
            public List<AvailabilityDateRanges> ranges { get; set; }
            public string title { get; set; }
            public string description { get; set; }
            public int patientId { get; set; }
            public int referralId { get; set; }
            public VMeetingType vMeetingType { get; set; }
            public string OtherMeetingId { get; set; }
            public string OtherJoinURL { get; set; }
            public string Attendees { get; set; }
            public string ZoomJoinURL { get; set; }
            public string ZoomHostKey { get; set; }
            public string ZoomPassword { get; set; }
            public string ZCallout { get; set; }
            public string _start { get; set; }
            public DateTime _startdatetime { get; set; }
            public string _end { get; set; }
            public List<int> groupIds { get; set; }
            public int authorId { get; set; }
            public string authorName { get; set; }
            public int siteId { get; set; }
            public string StatusColor { get; set; }
        }

        public class ResourceInfo
        {
            public ResourceInfo()
            {
                // Starting with an empty list lets a builder Add child nodes without a null check.
                // A leaf then serializes with an empty array instead of null.
                children = new List<ResourceInfo>();
            }

            public string id { get; set; }
            public string title { get; set; }
            public string type { get; set; }
            public string csvSites { get; set; }
            public List<ResourceInfo> children { get; set; }
        }

        /// <summary>
        /// parentId is a string like id, so a record's parent is found by comparing its parentId
        /// with another record's id.
        /// </summary>
        public class SitesInfo
        {
            public string id { get; set; }
            public string name { get; set; }
            public string parentId { get; set; }
        }

        public class pseudoSiteTree
        {
            public pseudoSiteTree()
            {
                // Same empty start for children as in ResourceInfo, for the same reasons.
                children = new List<pseudoSiteTree>();
            }

            public string name { get; set; }
            public string id { get; set; }
            public List<pseudoSiteTree> children { get; set; }
        }

        public class SpecialistPatientAccessRequest
        {
            public int userId { get; set; }
            public int siteId { get; set; }
        }

        public class SpecialistPatients
        {
            public int id { get; set; }
            public string name { get; set; }
            public int siteID { get; set; }
        }

        public class PatientReferralsRequest
        {
            public int patientId { get; set; }
        }

        public class PatientReferrals
        {
            public int id { get; set; }
            public string name { get; set; }
            /// <summary>
            /// updatedDt is a DateTime, so its text form on the wire is decided by the serializer,
            /// unlike the pre-formatted strings of AvailabilityInfo.
            /// </summary>
            public DateTime updatedDt { get; set; }
        }

        public class DashboardWVMReadyToggleRequestClass
        {
            public int MeetingId { get; set; }
            public bool Status { get; set; }
        }

        // The calendar part of a notice: written into the .ics attachment (MailSender, createAndAttachICS).
        public class iCal
        {
            /// <summary>
            /// StartDate and EndDate are DateTime values. This class records nothing about their
            /// zone beyond DateTime.Kind, so whatever writes them out must already know which zone
            /// they are in.
            /// </summary>
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
            public string Location { get; set; }
            public string Description { get; set; }
            public string Subject { get; set; }
            public string ID { get; set; }
            public string Organizer { get; set; }
            public int Sequence { get; set; }
            public bool IsCancel { get; set; }
        }

        /// <summary>
        /// Hands back the prepared MailMessage together with the calendar text that was attached to
        /// it, so the caller gets both from one call.
        /// </summary>
        public class createAndAttachICSResponseClass
        {
            public System.Net.Mail.MailMessage mail { get; set; }
            public string icsFile { get; set; }
        }

        /// <summary>
        /// Fixed English labels for notification text. The five field labels (MeetingType,
        /// Reference, Date, Time, Duration) end with a colon and a space, so a value can be
        /// appended directly: Date followed by 10:00 reads "Date: 10:00". MoreInfo ends with a bare
        /// colon, and the two titles have none. Since the properties have no setters, every
        /// instance yields the same text.
        /// </summary>
        public class NotificationStrings
        {
            public string MoreInfo { get { return "For more information, please contact:"; } }
            public string MainTitle { get { return "Appointment Notification"; } }
            public string MainReminderTitle { get { return "Appointment Reminder"; } }
            public string MeetingType { get { return "Meeting type: "; } }
            public string Reference { get { return "Reference: "; } }
            public string Date { get { return "Date: "; } }
            public string Time { get { return "Time: "; } }
            public string Duration { get { return "Duration: "; } }
        }
        #endregion

        #region sign-in, accounts, patients, teams
        public class HttpContextInfo
        {
            public string soauth { get; set; }
            public int UserId { get; set; }
        }

        public class loginUserClassRequest
        {
            public string username { get; set; }
            public string password { get; set; }
            /// <summary>
            /// The site id travels with the credentials. Being an int, an omitted value arrives as
            /// 0.
            /// </summary>
            public int siteID { get; set; }
        }

        public class getTokenOwnerClassResponse
        {
            public string Username { get; set; }
            public string Password { get; set; }
        }

        public class VerifyPasswordPolicyRequestClass
        {
            public string Token { get; set; }
            public string Password { get; set; }
        }

        /// <summary>
        /// Every field is a string, so a field the client leaves out arrives as null rather than as
        /// a default value.
        /// </summary>
        public class accountRecoveryClassRequest
        {
            public string Lastname { get; set; }
            public string Email { get; set; }
            public string Username { get; set; }
            public string Password { get; set; }
            public string Confirm { get; set; }
            public string Token { get; set; }
            public string Type { get; set; }
        }

        public class accountRecoveryClassResponse
        {
            public string msg { get; set; }
            public bool hasError { get; set; }
        }

        public class matchPatientClassRequest
        {
            public string lastName { get; set; }
            /// <summary>
            /// DOB is a non-nullable DateTime, so a request without it still carries
            /// DateTime.MinValue, which the handler would compare like any other date.
            /// </summary>
            public DateTime DOB { get; set; }
            public string Gender { get; set; }
            public int siteID { get; set; }
        }

        public class matchPatientInfoClassResponse
        {
            public string firstName { get; set; }
            public string emailAddress { get; set; }
            public string gender { get; set; }
            public int patientUserID { get; set; }
            public string visibleID { get; set; }
            public string lastName { get; set; }
            public int patientID { get; set; }
        }

        public class matchPatientClassResponse
        {
            public matchPatientClassResponse()
            {
                // matchPatients starts empty, so a response with no hits serializes an empty list
                // instead of null.
                matchPatients = new List<matchPatientInfoClassResponse>();
            }

            public string sitePhoneNumber { get; set; }
            public string siteName { get; set; }
            public List<matchPatientInfoClassResponse> matchPatients { get; set; }
        }

        public class MatchPatientWithinSiteClassRequest
        {
            public string VisibleId { get; set; }
            public int SiteId { get; set; }
        }

        public class MatchPatientWithinSiteClassResponse
        {
            public MatchPatientWithinSiteClassResponse()
            {
            }

            public MatchPatientWithinSiteClassResponse(Patient patient)
            {
                // Only the id, visible id and names are copied, so no other part of the Patient
                // entity reaches the response.
                PatientId = patient.PatientID;
                VisibleId = patient.VisibleID;
                FirstName = patient.FirstName;
                LastName = patient.LastName;
            }

            public int PatientId { get; set; }
            public string VisibleId { get; set; }
            public string FirstName { get; set; }
            public string LastName { get; set; }
        }

        public class MatchPatientInOtherSitesClassResponse
        {
            public MatchPatientInOtherSitesClassResponse()
            {
            }

            public MatchPatientInOtherSitesClassResponse(Patient patient)
            {
                PatientId = patient.PatientID;
                VisibleId = patient.VisibleID;
                // Reads patient.Site, so the patient must have a site: a null Site throws
                // NullReferenceException here.
                SiteId = patient.Site.SiteID;
                SiteName = patient.Site.Name;
            }

            public int PatientId { get; set; }
            public string VisibleId { get; set; }
            public int SiteId { get; set; }
            public string SiteName { get; set; }
        }

        public class GetPatientTeamsRequestClass
        {
            public int PatientId { get; set; }
        }

        public class GetPatientTeamsResponseClass
        {
            public GetPatientTeamsResponseClass()
            {
            }

            public GetPatientTeamsResponseClass(Group team)
            {
                // Copies only id and name from the Group, so the response doesn't depend on the
                // rest of the entity.
                GroupId = team.GroupID;
                Name = team.Name;
            }

            public int GroupId { get; set; }
            public string Name { get; set; }
        }

        public class AssociatePatientWithTeamClassRequest
        {
            public int PatientId { get; set; }
            public int TeamId { get; set; }
        }

        public class RemovePatientTeamRequestClass
        {
            public int PatientId { get; set; }
            public int GroupId { get; set; }
        }

        public class GetPatientNameByIdRequest
        {
            public int PatientId { get; set; }
        }

        public class DefaultSiteInfo
        {
            public DefaultSiteInfo()
            {
            }

            public DefaultSiteInfo(Site site)
            {
                // A null site is allowed and gives SiteID 0 and SiteName null, so a caller can
                // pass a lookup result straight in.
                if (site != null)
                {
                    SiteID = site.SiteID;
                    SiteName = site.Name;
                }
            }

            public int SiteID { get; set; }
            public string SiteName { get; set; }
        }
        #endregion

        #region object tree
        /// <summary>
        /// Attribute set of one tree node. getSiteSpecialists below sets only id and rel and leaves
        /// every other field at its default.
        /// </summary>
        public class JstreeSiteDataAttr
        {
            public string id { get; set; }
            public string parentId { get; set; }
            public string rel { get; set; }
            public string descr { get; set; }
            public string type { get; set; }
            public string[] metadata { get; set; }
            public string viewer { get; set; }
            public string tooltip { get; set; }
            public int patId { get; set; }
            public int TotalEncounters { get; set; }
            public int TimesViewed { get; set; }
            public string SSN { get; set; }
            public string RootUrl { get; set; }
            public string Profile { get; set; }
            public string Background { get; set; }
            // GetMAIDSites
            public string accessionMask { get; set; }
            public string resourceID { get; set; }
            public string maxFreeCacheToUseMB { get; set; }
            public string quota { get; set; }
            public string admin { get; set; }
        }

        public class JSTreeClassResponse
        {
            public JstreeSiteData[] JSTreeData { get; set; }
        }

        public class GetPatientTreeRequest
        {
            public string Roles { get; set; }
            public string Sites { get; set; }
        }

        /// <summary>
        /// Same three-part shape as CategoriesResponse: the result array, a HasError flag and the
        /// Errors array.
        /// </summary>
        public class GetSpecialtyTreeClassResponse
        {
            public JstreeSiteData[] Specialties { get; set; }
            public bool HasError { get; set; }
            public WebServiceError[] Errors { get; set; }
        }
        #endregion

        #region vitals, wearables, PHA, COVID-19
        public class PatientVitalsRequest
        {
            public int patientID { get; set; }
            public DateRange VitalsHistory { get; set; }
        }

        public class DateRange
        {
            /// <summary>
            /// DateFrom and DateTo are non-nullable, so an omitted end still carries
            /// DateTime.MinValue after deserialization. The two isValid flags are carried
            /// separately, and nothing here derives them from the dates.
            /// </summary>
            public DateTime DateFrom { get; set; }
            public DateTime DateTo { get; set; }
            public bool isValidStart { get; set; }
            public bool isValidEnd { get; set; }
        }

        public class VitalValues
        {
            public VitalValues()
            {
            }

            public VitalValues(Vital v)
            {
                // Each reading is turned into text with ToString, and its matching Color_ field is
                // copied beside it. ToString formats numbers and dates with the current culture,
                // so the text can differ between server cultures.
                NIBPSys = v.NIBPSYS.ToString();
                NIBPDia = v.NIBPDIA.ToString();
                Pulse = v.PULS.ToString();
                SPO2 = v.SPO2.ToString();
                PP = v.PP.ToString();
                HeartRate = v.HR.ToString();
                Respiration = v.Respiration.ToString();
                TemperatureC = v.TemperatureC.ToString();
                TemperatureF = v.TemperatureF.ToString();
                WeightKGS = v.WeightKGS.ToString();
                WeightLBS = v.WeightLBS.ToString();
                A1C1 = v.A1C1.ToString();
                // alertFactor stays an int and is not converted to text like the readings.
                alertFactor = v.alertFactor;
                dt = v.CreatedDt;
                // CreatedDate is the culture-formatted text of the same moment kept as DateTime in
                // dt. Ordering should use dt, because the text form doesn't sort chronologically
                // in every culture.
                CreatedDate = v.CreatedDt.ToString();
                NIBPSysColor = v.Color_NIBPSYS;
                NIBPDiaColor = v.Color_NIBPDIA;
                PulseColor = v.Color_PULS;
                SPO2Color = v.Color_SPO2;
                PPColor = v.Color_PP;
                HeartRateColor = v.Color_HR;
                RespirationColor = v.Color_Respiration;
                TemperatureCColor = v.Color_TemperatureC;
                TemperatureFColor = v.Color_TemperatureF;
                WeightKGSColor = v.Color_WeightKGS;
                WeightLBSColor = v.Color_WeightLBS;
                A1C1Color = v.Color_A1C1;
            }

            public string NIBPSys { get; set; }
            public string NIBPDia { get; set; }
            public string Pulse { get; set; }
            public string SPO2 { get; set; }
            public string PP { get; set; }
            public string HeartRate { get; set; }
            public string CreatedDate { get; set; }
            public int alertFactor { get; set; }
            public string Respiration { get; set; }
            public string TemperatureC { get; set; }
            public string TemperatureF { get; set; }
            public string WeightKGS { get; set; }
            public string WeightLBS { get; set; }
            public string A1C1 { get; set; }
            public DateTime dt { get; set; }
            public string NIBPSysColor { get; set; }
            public string NIBPDiaColor { get; set; }
            public string PulseColor { get; set; }
            public string SPO2Color { get; set; }
            public string PPColor { get; set; }
            public string HeartRateColor { get; set; }
            public string RespirationColor { get; set; }
            public string TemperatureCColor { get; set; }
            public string TemperatureFColor { get; set; }
            public string WeightKGSColor { get; set; }
            public string WeightLBSColor { get; set; }
            public string A1C1Color { get; set; }
        }

        public class VitalLinkEmailedAuthResponse
        {
            public int Count { get; set; }
            public bool IsLinked { get; set; }
        }

        public class PHAReviewedSubmitRequest
        {
            public int patientId { get; set; }
            public string PHAReviewed { get; set; }
        }

        public class PHAPregnancyTestSubmitRequest
        {
            public int patientId { get; set; }
            public string isPreg { get; set; }
        }

        public class PHAHeightWeightSubmitRequest
        {
            public int patientId { get; set; }
            /// <summary>
            /// Weight is an int while height is text, so the two arrive in different forms and are
            /// checked differently.
            /// </summary>
            public int newWeight { get; set; }
            public string newHeight { get; set; }
        }

        public class SetCorvid19TestedRequest
        {
            public int Covid19Id { get; set; }
            public string Tested { get; set; }
            public string AdditionalInfo { get; set; }
        }
        #endregion

        #region uploads, image viewer
        /// <summary>
        /// Sends a whole file in one request: its content is text in DataAsString, together with
        /// the patient, referral and uploading user it is filed under.
        /// </summary>
        public class SaveCapturedFileRequest
        {
            public string DataAsString { get; set; }
            public double CreatedDatetTimeMS { get; set; }
            public int CurrentUserId { get; set; }
            public int PatientId { get; set; }
            public int ReferralId { get; set; }
        }

        /// <summary>
        /// One piece of a chunked upload. Pieces are tied together by UploadId, ChunkIndex marks
        /// each piece's place among them, and ChunkBase64 holds the piece as Base64 text.
        /// </summary>
        public class SaveCapturedFileChunkRequest
        {
            public string UploadId { get; set; }
            public int ChunkIndex { get; set; }
            public string ChunkBase64 { get; set; }
        }

        /// <summary>
        /// Closes a chunked upload. It names the same UploadId as its pieces and carries the
        /// metadata fields of SaveCapturedFileRequest, plus MimeType, with UploadId in place of the
        /// content.
        /// </summary>
        public class FinalizeCapturedFileChunkRequest
        {
            public string UploadId { get; set; }
            public double CreatedDatetTimeMS { get; set; }
            public string MimeType { get; set; }
            public int CurrentUserId { get; set; }
            public int PatientId { get; set; }
            public int ReferralId { get; set; }
        }

        public class GetDocCSToolStateRequest
        {
            public int DocID { get; set; }
        }

        public class CommitDocToolStateRequest
        {
            public int DocID { get; set; }
            /// <summary>
            /// ToolState is stored as one opaque string for the document with this DocID; this
            /// class doesn't look inside it.
            /// </summary>
            public string ToolState { get; set; }
        }

        // Patient and referral a file found on disk is filed under (CreateDocumentFromFile).
        public class PatientReferralIds
        {
            public int patientId { get; set; }
            public int referralId { get; set; }
        }
        #endregion

        #region questionnaires, pick lists, alerts
        public class SleepWitnessQClass
        {
            public SleepWitnessQClass()
            {
                // Only the outer list is created. The Characteristics object of each
                // SleepWitnessQBehavior is not, so it stays null unless the client sends it.
                Behaviors = new List<SleepWitnessQBehavior>();
            }

            public int DocumentID { get; set; }
            public int PatientID { get; set; }
            public int ReferralID { get; set; }
            public bool IsDraft { get; set; }
            public string ObservedSleep { get; set; }
            public bool SWBack { get; set; }
            public bool SWSide { get; set; }
            public bool SWAlcohol { get; set; }
            public bool SWFatigue { get; set; }
            public string FSDaytime { get; set; }
            public string FSExplain { get; set; }
            public string SleepPills { get; set; }
            public string SleepPillsPerWeek { get; set; }
            public string SleepPillsProblem { get; set; }
            public string SleepPillsProblemComment { get; set; }
            public string Alcohol { get; set; }
            public string AlcoholConsumption { get; set; }
            public string AlcoholBeforeBed { get; set; }
            public string AlcoholProb { get; set; }
            public string Drugs { get; set; }
            public string ShareUnderstanding { get; set; }
            public string Comments { get; set; }
            public string BEHOther { get; set; }
            public List<SleepWitnessQBehavior> Behaviors { get; set; }

            public class SleepWitnessQBehavior
            {
                public string Name { get; set; }
                public bool IsChecked { get; set; }
                public Characteristic Characteristics { get; set; }

                public class Characteristic
                {
                    public bool IsSevere { get; set; }
                    public string HowOften { get; set; }
                    public string Times { get; set; }
                }
            }
        }

        public class SleepRecordClass
        {
            public SleepRecordClass()
            {
                // Characteristics starts empty, so a record without entries serializes an empty
                // list.
                Characteristics = new List<SleepRecordCharClass>();
            }

            public int DocumentID { get; set; }
            public int PatientID { get; set; }
            public int ReferralID { get; set; }
            public bool IsDraft { get; set; }
            public string TotalSleepTime { get; set; }
            public List<SleepRecordCharClass> Characteristics { get; set; }

            public class SleepRecordCharClass
            {
                public int Time { get; set; }
                public bool AlcholicDrink { get; set; }
                public bool CaffeinatedDrink { get; set; }
                public bool Meal { get; set; }
                public bool Excercise { get; set; }
                public int DownUp { get; set; }
                public int SleepWake { get; set; }
            }
        }

        /// <summary>
        /// Names a category and its parent each by a name/value pair, so a child is linked to its
        /// parent by that text rather than by CategoryID.
        /// </summary>
        public class saveCategoriesRequest
        {
            public string CategoryName { get; set; }
            public string CategoryValue { get; set; }
            public string ParentCategoryName { get; set; }
            public string ParentCategoryValue { get; set; }
            public string MetaData { get; set; }
        }

        public class CategoryInfo
        {
            public int CategoryID { get; set; }
            public string Name { get; set; }
            public string Value { get; set; }
            public string MetaData { get; set; }
        }

        public class CategoriesResponse
        {
            public CategoryInfo[] Categories { get; set; }
            public bool HasError { get; set; }
            public WebServiceError[] Errors { get; set; }
        }

        public class UserAlertsResponseClass
        {
            public UserAlertsResponseClass()
            {
            }

            public UserAlertsResponseClass(Template alert, int userId)
            {
                TemplateID = alert.TemplateID;
                Name = alert.Name;
                Summary = alert.Summary;
                Body = alert.Body;
                // UserID comes from the argument, not from the Template, so the same template can
                // be reported once for each of several users.
                UserID = userId;
            }

            public int TemplateID { get; set; }
            public string Name { get; set; }
            public string Summary { get; set; }
            public string Body { get; set; }
            public int UserID { get; set; }
        }
        #endregion

        #region forms (BRISATRA, MAID, PreOp)
        public class GetPatientBRISATRAInfoByVisibleIdResponseClass
        {
            public int PatientId { get; set; }
            public int ReferralId { get; set; }
            public int DocumentId { get; set; }
        }
        #endregion

        #region chat topics
        public class ToggleTopicStatusRequestClass
        {
            public int TopicId { get; set; }
        }

        public class Save_TopicMessagesRequestClass
        {
            public int TopicId { get; set; }
            public string Message { get; set; }
        }

        public class Get_TopicMessagesRequestClass
        {
            public int TopicId { get; set; }
        }

        public partial class TopicMessagesResponseClass
        {
            public TopicMessagesResponseClass()
            {
            }

            public int TopicId { get; set; }
            public int TopicMessageId { get; set; }
            public int AuthorUserId { get; set; }
            public int PatientId { get; set; }
            public string Message { get; set; }
            public string MessageStampInfo { get; set; }
            public bool IsMessageFrom_Patient { get; set; }
        }

        public class TopicPrintInfoResponseClass
        {
            public TopicPrintInfoResponseClass()
            {
                Messages = new List<TopicMessagesResponseClass>();
            }

            public TopicPrintInfoResponseClass(Topic topic, ISecondOpinionBus bus)
            {
                // Messages are put oldest first by UpdatedDt. OrderBy is stable, so messages with
                // equal timestamps keep their order in topic.Messages. Each entry is built from
                // its message and the same bus, and PatientName is composed by the bus rather than
                // copied from patient fields.
                TopicId = topic.TopicID;
                Title = topic.Title;
                Description = topic.Description;
                PatientName = bus.GetPatientFullNameAndVisibleId(topic.Patient, false);
                Messages = topic.Messages.OrderBy(x => x.UpdatedDt).Select(x => new TopicMessagesResponseClass(x, bus)).ToList();
            }

            public int TopicId { get; set; }
            public string Title { get; set; }
            public string Description { get; set; }
            public string PatientName { get; set; }
            public List<TopicMessagesResponseClass> Messages { get; set; }
        }

        public class BroadcastPrintInfoResponseClass
        {
            public BroadcastPrintInfoResponseClass()
            {
                Messages = new List<BroadcastedMessagesResponseClass>();
            }

            public BroadcastPrintInfoResponseClass(BroadcastMessage message, ISecondOpinionBus bus)
            {
                Title = message.Title;
                // Wraps the single broadcast in a one-element list, so Messages has the same list
                // shape as the Messages of TopicPrintInfoResponseClass.
                Messages = new List<BroadcastedMessagesResponseClass> { new BroadcastedMessagesResponseClass(message, bus) };
            }

            public string Title { get; set; }
            public List<BroadcastedMessagesResponseClass> Messages { get; set; }
        }
        #endregion

        #region peer review
        public class SavePeerReviewSnapshotRequestClass
        {
            public int DocumentId { get; set; }
            public string SnapshotHTML { get; set; }
            /// <summary>
            /// The three id arrays have no initializer, so they are null, not empty, when the
            /// client leaves them out.
            /// </summary>
            public int[] AssignedUserIDs { get; set; }
            public int[] AssignedSiteIDs { get; set; }
            public int[] ImageDocumentIDs { get; set; }
        }

        public class SavePeerReviewSnapshotResponseClass
        {
            /// <summary>
            /// The three flags are separate, so a response can report success together with either
            /// WasCreated or AlreadyExists. PeerReviewID stays 0 unless the handler sets it.
            /// </summary>
            public bool Success { get; set; }
            public bool WasCreated { get; set; }
            public bool AlreadyExists { get; set; }
            public int PeerReviewID { get; set; }
            public string Message { get; set; }
        }
        #endregion

        #region pieces of classes declared in utility.CRTIntakeQAnswers and utility.FitbitOuraSummaries (the members their other callers use)
        public partial class CRTIntakeQClass
        {
            public string LanguageSpoken { get; set; }
            public string MainConcern { get; set; }
            public string OtherChildAges { get; set; }
            public string PhoneNumber { get; set; }
            public string ReasonForReferral { get; set; }
            public string ReferralSource { get; set; }
            public string QuestionsHopeAnswered { get; set; }
            public string FineMorotSkillsDescribe { get; set; }
            public string HistoryOfDevelOrHealthConcernsDescribe { get; set; }
            public string IsSeeingOtherAgenciesDescribeAndIncludeNames { get; set; }
            public string PickyEaterExplain { get; set; }
            public string RecentHospitalizationsOrAppointmentsDescribe { get; set; }
            public string SensoryResponsesDescribe { get; set; }
            public string ToiletingOrSleepDescribe { get; set; }
            public string UnderstandingTalkingSocializingHearingDescribe { get; set; }
        }

        public partial class FitbitActivitySummarySubSet
        {
            public int FitbitActivitySummaryID { get; set; }
            public string Date { get; set; }
            public int MinutesVeryActive { get; set; }
        }

        public partial class SafeCareFormsOfProviderOnSiteResponseClass
        {
            public int FormId { get; set; }
            public int DocumentId { get; set; }
            public int AuthorId { get; set; }
            public string AuthorName { get; set; }
            public int PatientId { get; set; }
            public string PatientName { get; set; }
            public string CreatedDateIso { get; set; }
            public string CreatedDate { get; set; }
            public string CreatedDateEnglish { get; set; }
            public string CreatedTimeEnglish { get; set; }
            public string FacilityTimeZoneId { get; set; }
            public string FacilityTimeZoneDisplayName { get; set; }
        }
        #endregion

        #region lookups by visible id
        public class GetPatientIdByVisibleIdInSiteRequestClass
        {
            public int SiteId { get; set; }
            public string VisibleId { get; set; }
        }
        #endregion

        public class ChangeDateAuditParamsAdditional
        {
            public DateTime fromDateTime { get; set; }
            public DateTime toDateTime { get; set; }
        }

        // Urgency a referral created from OpenEMR gets (Referral.Urgency).
        public enum RequestUrgency
        {
            /// <summary>
            /// The explicit values 1 to 3 keep the stored numbers fixed even if the members are
            /// reordered. 0, the default of the type, matches no member.
            /// </summary>
            NotUrgent = 1,
            Normal = 2,
            Urgent = 3
        }

        // The page SecurityHelper needs when the web service signs a user in (AndroidAuth).
        private class DummyPage : SOBasePage
        {
        }

        // The site root URL the attachment links of a chat message start from.
        private string ParentPageUrl
        {
            get
            {
                // Needs a live request: HttpContext.Current is null outside one, and this line
                // then throws.
                var url = HttpContext.Current.Request.Url;
                // Removes the path and query from the absolute URI. For a request whose
                // PathAndQuery is "/ws/utility.asmx?a=1", replacing that text with "/" leaves the
                // scheme, host and port followed by one slash. Replace swaps every occurrence, so
                // the result is only the root when that text appears once.
                return url.AbsoluteUri.Replace(url.PathAndQuery, "/");
            }
        }

        // Adds a "Specialists" node holding the specialists of the patient's site, as getSiteAdmins
        // and the other user-tree helpers of utility.asmx.cs do for their roles.
        private JstreeSiteData[] getSiteSpecialists(int patientID, JstreeSiteData[] UsersTree, bool disabled)
        {
            using (UnitOfWorkScope s = new UnitOfWorkScope())
            {
                // The unit of work opened above belongs to this method, so the patient, its site
                // and its users are read and used before the scope is disposed.
                var patient = s.DbContext.Patients.FirstOrDefault(p => p.PatientID == patientID);
                // With no such patient, or a patient without a site, the input tree comes back
                // unchanged, as the same array.
                if (patient == null || patient.Site == null)
                    return UsersTree;

                // The header node and each user node get a "_disabled" variant of rel when
                // disabled is true, so the whole branch shows in one state.
                var Specialists = new JstreeSiteData
                {
                    data = "Specialists",
                    attr = new JstreeSiteDataAttr { id = "Specialists", rel = (disabled) ? "Header_disabled" : "Header" },
                    children = (from u in patient.Site.Users
                                where u.Specialist
                                select new JstreeSiteData
                                {
                                    // Shown as "Last, First"; the node id is the UserID as text.
                                    // Users appear in the order patient.Site.Users yields them,
                                    // and only users with Specialist set are kept.
                                    data = u.LastName + ", " + u.FirstName,
                                    attr = new JstreeSiteDataAttr { id = u.UserID.ToString(), rel = (disabled) ? "User_disabled" : "User" }
                                }).ToArray<JstreeSiteData>()
                };

                // The header is added only when at least one specialist was found, so a site
                // without specialists adds no empty node. Count() here is the LINQ count over the
                // array.
                if (Specialists.children.Count() > 0)
                {
                    // ToList copies the input, so the caller's array is never modified and a new,
                    // longer array is returned. With 3 nodes in and 2 specialists, the result has
                    // 4 nodes, the last holding 2 children. UsersTree must not be null when
                    // specialists exist, because ToList throws on null.
                    var newTreeList = UsersTree.ToList();
                    newTreeList.Add(Specialists);
                    return newTreeList.ToArray();
                }
                return UsersTree;
            }
        }

        // Writes the form answers into the entity's properties of the same names; the MAID forms'
        // common form of UpdateMAIDChecklistForPrescribedMedicationDatabaseInfoDynamically (utility.MAIDMedicationChecklist).
        private T UpdateMAIDDatabaseInfoDynamically<T>(T dbTable, List<MAIDRequestClass.MAIDAnswers> answeres, UnitOfWorkScope unitOfWork, string dateFormat)
        {
            // Passes the same four arguments through and returns that routine's result unchanged.
            // The two names reach the same code, and the result has the same type T as the entity
            // passed in.
            return UpdateMAIDChecklistForPrescribedMedicationDatabaseInfoDynamically(dbTable, answeres, unitOfWork, dateFormat);
        }
    }
}
