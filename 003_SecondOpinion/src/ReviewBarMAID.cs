/*
 * Entity Framework entity mapped to the reviewbarmaid table. Each row holds integer step values, a
 * free-text comment and an update time, and is attached to a patient and a referral.
 */
using System;
using SecondOpinion;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace SecondOpinion
{
    [Serializable]
    [Table("reviewbarmaid")]
    public class ReviewBarMAID
    {
        [Key]
        public int ReviewBarMAIDID { get; set; }
        /// <summary>
        /// Each step is a non-nullable int, so a step that is never assigned is stored as zero.
        /// </summary>
        public int Intake { get; set; }
        public int WrittenRequest { get; set; }
        public int FirstAssessment { get; set; }
        public int SecondAssessment { get; set; }
        public int Consent { get; set; }
        public int WaiverOfFinalConsent { get; set; }
        public int Prescription { get; set; }
        public int RiskManagementCheckList { get; set; }
        public int ProcedurePlanned { get; set; }
        public int FollowUpWithReferringClinician { get; set; }
        public int HealthCanadaPortal { get; set; }
        public int ChartCompleteInHealthRecords { get; set; }
        public string Comment { get; set; }
        public DateTime UpdatedDt { get; set; }
        /// <summary>
        /// Virtual navigation properties let Entity Framework proxies load the related patient and
        /// referral lazily when lazy loading is enabled.
        /// </summary>
        public virtual Patient Patient { get; set; }
        public virtual Referral Referral { get; set; }
    }
}
