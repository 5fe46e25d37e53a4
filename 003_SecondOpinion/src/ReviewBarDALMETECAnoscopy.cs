/*
 * Maps one row of the reviewbaruclaanoscopy table for Entity Framework: integer progress fields, a
 * void flag, an update time, and links to a patient and a referral.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    /// <summary>
    /// Metadata required by Entity Framework
    /// </summary>
    [System.Serializable]
    [Table("reviewbaruclaanoscopy")]
    public class ReviewBarDALMETECAnoscopy
    {
        /// <summary>
        /// Marks the primary key explicitly, though the name also fits Entity Framework's
        /// class-name-plus-ID convention.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        public int ReviewBarDALMETECAnoscopyID { get; set; }

        public int PatConsent { get; set; }

        public int HIPAAandMedReleaseComplete { get; set; }

        public int IntakeFormComplete { get; set; }

        public int ExamComplete { get; set; }

        public int PathResultReceived { get; set; }

        public int PathResultReviewed { get; set; }

        public int PatPostTestCounseled { get; set; }

        public int ReportLetterApproved { get; set; }

        public int ReportLetterSentToMD { get; set; }

        public int LetterDrafted { get; set; }

        public int DocsUploaded { get; set; }
        public bool VoidedInd { get; set; }

        public System.DateTime UpdatedDt { get; set; }

        /// <summary>
        /// Virtual navigation properties let Entity Framework proxies load related rows lazily when
        /// lazy loading is enabled.
        /// </summary>
        public virtual Patient Patient { get; set; }

        public virtual Referral Referral { get; set; }
    }
}
