/*
 * Defines the Entity Framework entity stored in the "document" table: scalar columns for file,
 * draft, viewer-tool and DICOM study/series metadata, plus virtual navigation properties linking a
 * document to its patient, referral, users, type, comments, shares and form records.
 */
namespace SecondOpinion
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Serializable permits runtime serialization of instances; Table fixes the mapped table name
    /// regardless of the class name.
    /// </summary>
    [System.Serializable]
    [Table("document")]
    public class Document
    {
        /// <summary>
        /// Only Comments and Shares start as empty sets, so code can add to them on a newly created
        /// document without a null check; the three form collections stay null until set or loaded.
        /// </summary>
        public Document()
        {
            Comments = new HashSet<Comment>();
            Shares = new HashSet<Share>();
        }

        /// <summary>
        /// Key marks DocumentID as the primary key.
        /// </summary>
        [Key]
        public int DocumentID { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public string Tags { get; set; }
        public string Notes { get; set; }
        public int LaunchingUserID { get; set; }
        public string QuarentinedDocTypeGUID { get; set; }
        public bool isPublicViewable { get; set; }        
        public bool isDraft { get; set; }
        public bool IsExternalLink { get; set; }
        /// <summary>
        /// These three timestamps are non-nullable, so an unset value is DateTime.MinValue rather
        /// than null, unlike SeriesDate and StudyDate below.
        /// </summary>
        public System.DateTime DraftDtTm { get; set; }
        public System.DateTime CreatedDt { get; set; }
        public System.DateTime UpdatedDt { get; set; }
        public string SODocId { get; set; }
        public string SOReferralDocId { get; set; }
        public string ResKey { get; set; }
        public string LowResFileName { get; set; }
        public string CSToolState { get; set; }
        public double CSToolPixelSpacing { get; set; }
        public bool ShouldHide { get; set; }
        public string Suggestion { get; set; }
        public string DicomSeriesDescription { get; set; }
        public string DicomSOPInstanceUID { get; set; }
        public string StudyInstanceUid { get; set; }
        public string StudyDescription { get; set; }
        public string SeriesInstanceUid { get; set; }
        public string SeriesName { get; set; }
        public string DicomContentTags { get; set; }
        public string AcquisitionInformation { get; set; }
        public string DicomInformationTags { get; set; }
        public System.DateTime? SeriesDate { get; set; }
        public System.DateTime? StudyDate { get; set; }
        public int? DicomImageHeight { get; set; }
        public int? DicomImageWidth { get; set; }

        /// <summary>
        /// Virtual navigation properties let Entity Framework override them in generated proxies
        /// for lazy loading and change tracking.
        /// </summary>
        public virtual Patient Patient { get; set; }
        public virtual Referral Referral { get; set; }
        public virtual User Author { get; set; }
        public virtual User Signatory { get; set; }
        public virtual User DocSubmitToUser { get; set; }
        public virtual ICollection<Comment> Comments { get; set; }
        public virtual ICollection<Share> Shares { get; set; }
        public virtual DocumentType DocumentType { get; set; }
        public virtual CommunityFile CommFile { get; set; }
        public virtual ICollection<BRISATRAFollowUpForm> BRISATRAFollowUpForms { get; set; }
        public virtual ICollection<BRISATRAIntakeForm> BRISATRAIntakeForms { get; set; }
        public virtual ICollection<PreOPQuestionnaire> PreOpQuestionnaireForms { get; set; }
        public virtual ReferralStudy ReferralStudy { get; set; }
    }
}
