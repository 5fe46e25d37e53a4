/*
 * Defines the request and response shapes that the utility web service exchanges for patient
 * topics, topic messages, broadcast messages and the pre-op questionnaire summary. Response
 * constructors copy fields from Topic, TopicMessage and BroadcastMessage entities and use the
 * ISecondOpinionBus passed in to resolve display names and a site, while request classes are plain
 * property bags. Timestamps become display strings at construction using the pattern from
 * getDateFormat, so callers receive preformatted text rather than dates. The pre-op response nests
 * a SummaryDataClass that its constructor creates up front.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;
using log4net;
using SecondOpinion.Bus;
using SecondOpinion.Dal;
using myLFLib;
using Newtonsoft.Json;
using Amazon.SimpleNotificationService.Model;
using SecondOpinion.DataModel;
using Spire.Pdf;
using Spire.Pdf.Actions;
using Spire.Pdf.Exporting.Text;
using Spire.Pdf.Forms;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        public partial class TopicMessagesResponseClass
        {
            /// <summary>
            /// Reads x.Topic, x.Topic.Patient and x.Author, so the message must arrive with those
            /// references loaded; the bus is used only to build the author's display name.
            /// </summary>
            public TopicMessagesResponseClass(TopicMessage x, ISecondOpinionBus bus)
            {
                TopicId = x.Topic.TopicID;
                TopicMessageId = x.TopicMessageID;
                AuthorUserId = x.Author.UserID;
                PatientId = x.Topic.Patient.PatientID;
                Message = x.Message;
                // The author's name and the time are joined by four "&nbsp" entities for HTML
                // display. The time uses the patient's configured date pattern with " HH:mm"
                // appended, so it always ends in a 24-hour time.
                MessageStampInfo = bus.GetUserFullName(x.Author) + "&nbsp&nbsp&nbsp&nbsp" + x.UpdatedDt.ToString(getDateFormat(x.Topic.Patient.PatientID, "Patient") + " HH:mm");
                // True only when Roles equals exactly "patientuser"; the comparison is ordinal and
                // case-sensitive, so any other value, including a string naming several roles,
                // yields false.
                IsMessageFrom_Patient = x.Author.Roles == "patientuser";
            }
        }

        /// <summary>
        /// A broadcast message shaped for the client like a topic message, but addressed to a list
        /// of patients instead of one.
        /// </summary>
        public class BroadcastedMessagesResponseClass
        {
            public int TopicId { get; set; }
            public int BroadcastMessageId { get; set; }
            public int AuthorUserId { get; set; }
            public List<int> PatientIds { get; set; }
            public List<string> PatientNames { get; set; }
            public string Message { get; set; }
            public string MessageStampInfo { get; set; }
            public bool IsMessageFrom_Patient { get; set; }

            /// <summary>
            /// Starts with -1 ids and empty lists, so a freshly created instance has no null
            /// collections.
            /// </summary>
            public BroadcastedMessagesResponseClass()
            {
                TopicId = -2;
                BroadcastMessageId = -1;
                AuthorUserId = -1;
                PatientIds = new List<int>();
                PatientNames = new List<string>();
            }

            public BroadcastedMessagesResponseClass(BroadcastMessage x, ISecondOpinionBus bus)
            {
                // Both constructors set -2 whatever the message holds, so a broadcast response
                // never carries a real topic id.
                TopicId = -2;
                BroadcastMessageId = x.BroadcastMessageID;
                AuthorUserId = x.Author.UserID;
                Message = x.Message;
                // Unlike topic message stamps, the date pattern comes from the author's default
                // site, looked up through the bus and passed with the "Site" key, rather than from
                // a patient.
                MessageStampInfo = bus.GetUserFullName(x.Author) + "&nbsp&nbsp&nbsp&nbsp" + x.UpdatedDt.ToString(getDateFormat(bus.GetDefaultSite(x.Author).SiteID, "Site") + " HH:mm");
                IsMessageFrom_Patient = x.Author.Roles == "patientuser";

                // PatientIds and PatientNames are both built by walking x.Patients in order, so
                // index i in one matches index i in the other; a broadcast to three patients gives
                // three entries in each.
                PatientIds = x.Patients.Select(y => y.PatientID).ToList();
                PatientNames = new List<string>();
                foreach (var p in x.Patients)
                {
                    PatientNames.Add(bus.GetPatientFullNameAndVisibleId(p, false));
                }
            }
        }


        public class Get_PatientTopicsRequestClass
        {
            public int PatientId { get; set; }

            /// <summary>
            /// The empty constructor lets serializers such as JavaScriptSerializer create the
            /// object before setting PatientId.
            /// </summary>
            public Get_PatientTopicsRequestClass()
            {
            }
        }

        /// <summary>
        /// IsBroadcast travels with the topic data; nothing in this class checks it against
        /// PatientId.
        /// </summary>
        public class Save_TopicRequestClass
        {
            public int PatientId { get; set; }
            public string Title { get; set; }
            public string Description { get; set; }
            public bool IsBroadcast { get; set; }

            public Save_TopicRequestClass()
            {
            }
        }

        public class TopicResponseClass
        {
            public int TopicId { get; set; }
            public string Title { get; set; }
            public string Description { get; set; }
            public string UpdatedDt { get; set; }
            public bool IsComplete { get; set; }
            public string StatusText { get; set; }
            public string ImageName { get; set; }

            /// <summary>
            /// A default instance has TopicId -1 and an open state; Title, Description and the
            /// other strings stay null.
            /// </summary>
            public TopicResponseClass()
            {
                TopicId = -1;
                IsComplete = false;
            }

            public TopicResponseClass(Topic x)
            {
                TopicId = x.TopicID;
                Title = x.Title;
                Description = x.Description;
                // Formatted with the patient's date pattern plus " HH:mm", the same way topic
                // message stamps are built, so the client receives text, not a date.
                UpdatedDt = x.UpdatedDt.ToString(getDateFormat(x.Patient.PatientID, "Patient") + " HH:mm");
                IsComplete = x.IsComplete;
                // StatusText and ImageName both follow IsComplete: a completed topic gives
                // "Closed" with inactive-16.png, an open one "Open" with active-16.png.
                StatusText = (x.IsComplete ? "Closed" : "Open");
                ImageName = (x.IsComplete ? "inactive-16.png" : "active-16.png");
            }
        }

        public class Save_BroadcastTopicMessageRequestClass
        {
            public int PatientId { get; set; }
            /// <summary>
            /// These patient ids are held as strings, unlike the int PatientId beside them.
            /// </summary>
            public List<string> PatientIds { get; set; }
            public string Title { get; set; }
            public string Description { get; set; }

            public Save_BroadcastTopicMessageRequestClass()
            {
            }
        }


        public class SendMessageAboutFileUploadedRequestClass
        {
            public int PatientId { get; set; }
            public SendMessageAboutFileUploadedRequestClass()
            {
            }
        }       

        /// <summary>
        /// Identifies the patient, document and referral that a pre-op summary request is about.
        /// </summary>
        public class PreOpQuestionnaireSummaryAndRecommendationsRequestClass
        {
            public int PatientId { get; set; }
            public int DocumentId { get; set; }
            public int ReferralId { get; set; }
            public PreOpQuestionnaireSummaryAndRecommendationsRequestClass()
            {

            }
        }

        public partial class PreOpQuestionnaireSummaryAndRecommendationsResponseClass
        {
            public PreOpQuestionnaireSummaryAndRecommendationsResponseClass()
            {
                // SummaryData is created here so a new response always has a nested object to
                // fill; it is null only if later set to null.
                SummaryData = new PreOpQuestionnaireSummaryAndRecommendationsResponseClass.SummaryDataClass();
            }
			 
			/// <summary>
			/// The four cbNCI flags share their suffixes with the four spantxtAltRecommendations
			/// strings below: ResourcesToSupportRecovery, TypeOfResidence, HomeHealthEquipment and
			/// PatientConcerns.
			/// </summary>
			public bool cbNCIResourcesToSupportRecovery
			{
				get;set;
        }
			
			public bool cbNCITypeOfResidence
			{
				get;set;
        }
			
			public bool cbNCIHomeHealthEquipment
			{
				get;set;
        }
			
			public bool cbNCIPatientConcerns
			{
				get;set;
        }
			
			public string spantxtAltRecommendationsResourcesToSupportRecovery
			{
				get;set;
        }
			
			public string spantxtAltRecommendationsTypeOfResidence
			{
				get;set;
        }
			
			public string spantxtAltRecommendationsHomeHealthEquipment
			{
				get;set;
        }
			
			public string spantxtAltRecommendationsPatientConcerns
			{
				get;set;
        }
			
			/// <summary>
			/// Yes and No are separate flags; nothing in this class stops both being true or both
			/// false, so a reader has to decide how to treat those cases.
			/// </summary>
			public bool RequestParkingPermitYes
			{
				get;set;
        }
			
			public bool RequestParkingPermitNo
			{
				get;set;
        }
			
			/// <summary>
			/// Dates in this class are plain strings, with no format enforced here.
			/// </summary>
			public string txtDate
			{
				get;set;
        }
			
			public bool cbInterventionSelfReview
			{
				get;set;
        }
			
			public bool cbInterventionOEducationGroup
			{
				get;set;
        }
			
			public string txtInterventionOEducationGroup
			{
				get;set;
        }
			
			/// <summary>
			/// The Virtual, FaceToFace and Telephone flags are independent bools, so any number of
			/// them can be true at once.
			/// </summary>
			public bool rbInterventionOEducationGroupVirtual
			{
				get;set;
        }
			
			public bool rbInterventionOEducationGroupFaceToFace
			{
				get;set;
        }
			
			public bool rbInterventionOEducationGroupTelephone
			{
				get;set;
        }
			
			public bool cbInterventionOTCAppointment
			{
				get;set;
        }
			
			public string txtInterventionOTCAppointmentDate
			{
				get;set;
        }
			
			public string txtInterventionOTCAppointmentConsentDate
			{
				get;set;
        }
			
			public string txtInterventionOTCAppointmentConsentFrom
			{
				get;set;
        }
			
			/// <summary>
			/// As with the education group, these three mode flags are independent, and so are the
			/// Verbal and Written consent flags below.
			/// </summary>
			public bool rbInterventionOTCAppointmentVirtual
			{
				get;set;
        }
			
			public bool rbInterventionOTCAppointmentFaceToFace
			{
				get;set;
        }
			
			public bool rbInterventionOTCAppointmentTelephone
			{
				get;set;
        }
			
			public bool rbInterventionOTCAppointmentConsentVerbal
			{
				get;set;
        }
			
			public bool rbInterventionOTCAppointmentConsentWritten
			{
				get;set;
        }
			
			public bool cbInterventionCompletedRentPurchaseInfo
			{
				get;set;
        }
			
			public bool cbInterventionCompletedPrescriptionInsurance
			{
				get;set;
        }
			
			public bool cbInterventionCompletedPrescriptionLoanEgency
			{
				get;set;
        }
			
			public bool cbInterventionCompletedPrescriptionInsuranceRedCross
			{
				get;set;
        }
			
			public string spantxtInterventionCompletedPrescriptionInsuranceOther
			{
				get;set;
        }
			
			public bool cbInterventionCompletedAppForDisabledParkingPermit
			{
				get;set;
        }
			
			public string spantxtInterventionCompletedOther
			{
				get;set;
        }
			
			/// <summary>
			/// rbFollowUpNone and rbFollowUpRequired are likewise independent, and
			/// spantxtFollowUpReason is a plain string with no tie to either flag in this class.
			/// </summary>
			public bool rbFollowUpNone
			{
				get;set;
        }
			
			public bool rbFollowUpRequired
			{
				get;set;
        }
			
			public string spantxtFollowUpReason
			{
				get;set;
        }
			
            /// <summary>
            /// Holds the questionnaire answers and patient details as display strings, apart from
            /// the recommendation and intervention fields above.
            /// </summary>
            public SummaryDataClass SummaryData { get; set; }

            public partial class SummaryDataClass
            {
                public string lblDateCompleted { get; set; }
                public string lblQuestionnaireCompletedBy { get; set; }
                public string lblSurgicalConsultationDate { get; set; }
                public string lblPlannedSurgeryDate { get; set; }
                public string lblSurgicalConsultationSurgeon { get; set; }
                public string lblTypeOfSurgery { get; set; }
                public string lblGenHealthHistoryDetails { get; set; }
                public string lblResidentForRecovery { get; set; }
                public string lblSupportsInPlaceForRecovery { get; set; }
                public string lblStayingOnOneLevelAfterDischarge { get; set; }
                public string lblTORTypeOfResidence { get; set; }
                public string lblTORHowPatientEnters { get; set; }
                public string lblTORHowManyLevelsToAccess { get; set; }
                public string lblTorHowManyStairs { get; set; }
                public string lblHHECurrentMobilityAides { get; set; }
                public string lblHHETypeOfBathtubOrShower { get; set; }
                public string lblHHETypeOfEquipmentForToileting { get; set; }
                public string lblHHEReqAddtnlToolsInfo { get; set; }
                /// <summary>
                /// Here the parking permit answers are strings, while the outer class holds
                /// RequestParkingPermitYes and RequestParkingPermitNo as bools.
                /// </summary>
                public string rbRequestParkingPermitYes { get; set; }
                public string rbRequestParkingPermitNo { get; set; }
                public string lblPatientConcerns { get; set; }
                public string txtMedicareNumber { get; set; }
                public string txtPatientName { get; set; }
                public string txtPatientDOB { get; set; }
                public string txtHospitalIdentificationNumber { get; set; }
                public string lblPrimaryCareProvider { get; set; }

            }
        }

    }
}
