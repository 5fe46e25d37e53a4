/*
 * Defines the request and response shapes used by the utility web service for pre-op questionnaire
 * forms, MAID and SafeCare form answers, fax sending, visible-id lookups and form signing. Every
 * type is nested in the service class. Each one holds only public properties and has a
 * parameterless constructor, which JavaScriptSerializer and Newtonsoft.Json, both imported here,
 * need in order to create and fill them. An inheritance chain gives SafeCareResponseClass and
 * MAIDRequestClass the same patient, document, referral, site and IsFinal members through
 * MAIDRequestBaseClass.
 */
using System;
using System.Web;
using System.Web.Services;
using LanraZo.Web;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        public partial class PreOpQuestionnaireSummaryAndRecommendationsResponseClass
        {
            public partial class SummaryDataClass
            {
                private string _lblPrimaryHealthInsurance;
                /// <summary>
                /// The backing field starts null until it is assigned, so a summary that never sets
                /// it serializes this key with a null value.
                /// </summary>
                public string lblPrimaryHealthInsurance
                {
                    // Reads and writes go straight through to _lblPrimaryHealthInsurance with no check or conversion.
                    get { return _lblPrimaryHealthInsurance; }
                    set { _lblPrimaryHealthInsurance = value; }
                }
            }
        }
        /// <summary>
        /// A flat submission of the summary-and-recommendations form: each checkbox or radio button
        /// arrives as its own bool and each text box as a string, tied to a record by PatientId,
        /// DocumentId and ReferralId.
        /// </summary>
        public class PreOpQuestionnaireSummaryAndRecommendationsSubmitRequestClass
        {
            public int PatientId { get; set; }
            public int DocumentId { get; set; }
            public int ReferralId { get; set; }
            public bool cbNCIResourcesToSupportRecovery { get; set; }
            public bool cbNCITypeOfResidence { get; set; }
            public bool cbNCIHomeHealthEquipment { get; set; }
            public bool cbNCIPatientConcerns { get; set; }
            public string txtAltRecommendationsResourcesToSupportRecovery { get; set; }
            public string txtAltRecommendationsTypeOfResidence { get; set; }
            public string txtAltRecommendationsHomeHealthEquipment { get; set; }
            public string txtAltRecommendationsPatientConcerns { get; set; }
            /// <summary>
            /// Yes and No are independent bools, and nothing in this class stops both being true or
            /// both false, so whatever reads the request decides which one wins.
            /// </summary>
            public bool rbRequestParkingPermitYes { get; set; }
            public bool rbRequestParkingPermitNo { get; set; }
            public bool cbInterventionSelfReview { get; set; }
            public bool cbInterventionOEducationGroup { get; set; }
            public string txtInterventionOEducationGroup { get; set; }
            public bool rbInterventionOEducationGroupVirtual { get; set; }
            public bool rbInterventionOEducationGroupFaceToFace { get; set; }
            public bool rbInterventionOEducationGroupTelephone { get; set; }
            public bool cbInterventionOTCAppointment { get; set; }
            /// <summary>
            /// Dates stay strings in whatever format the client sent; no parsing or validation
            /// happens in this class.
            /// </summary>
            public string txtInterventionOTCAppointmentDate { get; set; }
            public string txtInterventionOTCAppointmentConsentDate { get; set; }
            public string txtInterventionOTCAppointmentConsentFrom { get; set; }
            public bool rbInterventionOTCAppointmentVirtual { get; set; }
            public bool rbInterventionOTCAppointmentFaceToFace { get; set; }
            public bool rbInterventionOTCAppointmentTelephone { get; set; }
            public bool rbInterventionOTCAppointmentConsentVerbal { get; set; }
            public bool rbInterventionOTCAppointmentConsentWritten { get; set; }
            public bool cbInterventionCompletedRentPurchaseInfo { get; set; }
            public bool cbInterventionCompletedPrescriptionInsurance { get; set; }
            public bool cbInterventionCompletedPrescriptionLoanEgency { get; set; }
            public bool cbInterventionCompletedPrescriptionInsuranceRedCross { get; set; }
            public string txtInterventionCompletedPrescriptionInsuranceOther { get; set; }
            public bool cbInterventionCompletedAppForDisabledParkingPermit { get; set; }
            public string txtInterventionCompletedOther { get; set; }
            public bool rbFollowUpNone { get; set; }
            public bool rbFollowUpRequired { get; set; }
            public string txtFollowUpReason { get; set; }
        }
        /// <summary>
        /// Because it is private, it can only be used inside utility and never in a public web
        /// method's signature. Details holds instances of the same type, forming a tree of summary
        /// lines whose depth depends only on the data.
        /// </summary>
        private class PreOpSummaryTextData
        {
            public bool anOption { get; set; }
            public string anOptionText { get; set; }
            public string extraIndentText { get; set; }
            public List<PreOpSummaryTextData> Details { get; set; }
        }

        /// <summary>
        /// These are the shared ids for pre-op questionnaire requests; when the client omits them,
        /// the ints default to 0 and IsFinal to false.
        /// </summary>
        public class PreOpQuestionnaireRequestBaseClass
        {
            public int PatientId { get; set; }
            public int DocumentId { get; set; }
            public int ReferralId { get; set; }
            public int PreOpId { get; set; }            
            public bool IsFinal { get; set; }
        }
        public class PreOpQuestionnaireRequestClass : PreOpQuestionnaireRequestBaseClass
        {
            /// <summary>
            /// Answers are loose DbFieldId/Value string pairs rather than typed fields, so one
            /// class can carry any set of questions; a list the client omits stays null rather than
            /// empty.
            /// </summary>
            public List<PreOpQAnswers> Answers { get; set; }
            public class PreOpQAnswers
            {
                public string DbFieldId { get; set; }
                public string Value { get; set; }
            }
        }
        /*---------- safecare -------*/

        public class MAIDSendFaxRequestClass
        {
            /// <summary>
            /// RecipientFaxNumber is a string, so any formatting characters pass through this class
            /// unchanged.
            /// </summary>
            public int PatientId { get; set; }
            public int DocumentId { get; set; }
            public int ReferralId { get; set; }
            public int SiteId { get; set; }
            public string RecipientName { get; set; }
            public string RecipientFaxNumber { get; set; }
        }

        /// <summary>
        /// This is the base for the MAID request and, through SafeCareResponse, the SafeCare
        /// payload, so both share identical id, site and IsFinal members.
        /// </summary>
        public class MAIDRequestBaseClass
        {
            public int PatientId { get; set; }
            public int DocumentId { get; set; }
            public int ReferralId { get; set; }

            public int SiteId { get; set; }
            public bool IsFinal { get; set; }
        }

        /// <summary>
        /// Adds the author name, time, specialist id and consultation document id to the base
        /// fields; MRAuthorDateTime is a non-nullable DateTime, so when it is unset it holds
        /// DateTime.MinValue.
        /// </summary>
        public class SafeCareResponse : MAIDRequestBaseClass
        {
            public string MRAuthorName { get; set; }
            public DateTime MRAuthorDateTime { get; set; }
            public int MRSpecialistID { get; set; }
            public int MRConsultationDocumentID { get; set; }

        }

        public class SafeCareResponseClass : SafeCareResponse
        {
            public List<Answeres> Answers { get; set; }
            /// <summary>
            /// ExamProviderInfoClass matches MAIDRequestClass.ExamProviderInfo member for member
            /// but is a separate type, so a list of one cannot be assigned to the other without
            /// copying.
            /// </summary>
            public List<ExamProviderInfoClass> ExamProviders { get; set; }
            public class ExamProviderInfoClass
            {
                public string Name { get; set; }
                public int Id { get; set; }
            }
            /// <summary>
            /// Each answer also carries SectionId, so every pair is tied to a section as well as a
            /// field.
            /// </summary>
            public class Answeres
            {
                public string DbFieldId { get; set; }
                public string Value { get; set; }
                public string SectionId { get; set; }
            }
        }

        /*---------- end of safecare -------*/

        /* ---------- MAID ----------- */
        public class MAIDRequestClass : MAIDRequestBaseClass
        {
            /// <summary>
            /// Same shape as SafeCareResponseClass, without the MR author and consultation fields.
            /// </summary>
            public List<MAIDAnswers> Answers { get; set; }
            public List<ExamProviderInfo> ExamProviders { get; set; }
            public class ExamProviderInfo
            {
                public string Name { get; set; }
                public int Id { get; set; }
            }
            public class MAIDAnswers
            {
                public string DbFieldId { get; set; }
                public string Value { get; set; }
                public string SectionId { get; set; }
            }
        }
        /* ---------- end of MAID ----------- */


        public class GetPatientIdByVisibleIdRequestClass
        {
            /// <summary>
            /// VisibleId is a string key, separate from the int PatientId that the matching
            /// response returns.
            /// </summary>
            public string VisibleId { get; set; }
            public int SiteId { get; set; }
        }
        public class GetPatientMAIDInfoByVisibleIdResponseClass
        {
            public int PatientId { get; set; }
            public int ReferralId { get; set; }
            public int DocumentId { get; set; }

            /// <summary>
            /// Each id is set to -1, so a response whose ids are never assigned reports -1 instead
            /// of the int default of 0; for example, PatientId reads -1 unless something sets it.
            /// </summary>
            public GetPatientMAIDInfoByVisibleIdResponseClass()
            {
                PatientId = -1;
                ReferralId = -1;
                DocumentId = -1;
            }
        }

        public class FindUncompleteConsultationByCurrentUserInReferralRequestClass
        {
            public int ReferralId { get; set; }
        }

        public class GetPatientSAFECareInfoByVisibleIdRequestClass
        {
            public string VisibleId { get; set; }
            /// <summary>
            /// SiteId is declared as a string here, while GetPatientIdByVisibleIdRequestClass
            /// declares it as an int.
            /// </summary>
            public string SiteId { get; set; }

        }
        public class GetPatientSAFECareInfoByVisibleIdResponseClass
        {
            public int PatientId { get; set; }
            public int ReferralId { get; set; }
            public int DocumentId { get; set; }
            /// <summary>
            /// Uses the same -1 defaults as GetPatientMAIDInfoByVisibleIdResponseClass, so ids that
            /// are never assigned read -1.
            /// </summary>
            public GetPatientSAFECareInfoByVisibleIdResponseClass()
            {
                PatientId = -1;
                ReferralId = -1;
                DocumentId = -1;
            }
        }
        /// <summary>
        /// Holds a single free-text name and carries no ids of its own.
        /// </summary>
        public class FormSigningInfo { public String NameOfPersonFillingOutForm { get; set; } }
        public partial class SANEFormDataRequestBaseClass
        {
            /// <summary>
            /// The same three ids as the other request bases, without SiteId or IsFinal.
            /// </summary>
            public int PatientId { get; set; }
            public int DocumentId { get; set; }
            public int ReferralId { get; set; }
        }
    }
}
