namespace SecondOpinion
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// A file or form copy of a patient, as the sessionless web service (ws/utility.ChatTopics) reads it:
    /// RelatedDocumentID is the document it belongs to (Father), RequestedReferralID the referral.
    /// </summary>
    [Serializable]
    [Table("imagedocument")]
    public class ImageDocument
    {
        [Key]
        public int PatientImageDocumentId { get; set; }
        public int? DocumentID { get; set; }
        public int? RelatedDocumentID { get; set; }
        public int? RequestedReferralID { get; set; }
        public int? CreatorID { get; set; }
        public string ImageFilename { get; set; }
        public string StatusDescription { get; set; }
        public string NewDocumentName { get; set; }
        public string ImageFileLocation { get; set; }
        public string PatientAssociatedFilenames { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime CreateTS { get; set; }
        public DateTime UpdateDate { get; set; }

        public virtual Patient Patient { get; set; }
        [ForeignKey("RequestedReferralID")]
        public virtual Referral Referral { get; set; }
        [ForeignKey("RelatedDocumentID")]
        public virtual Document Father { get; set; }
    }
}
