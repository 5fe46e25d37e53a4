/*
 * Entity Framework entity for the peerreviewdocument table, linking a peer review to a document
 * with display order, uploader and time added.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [System.ComponentModel.DataAnnotations.Schema.Table("peerreviewdocument")]
    public class PeerReviewDocument
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity), Key]
        public int PeerReviewDocumentID { get; set; }


        public int PeerReviewID { get; set; }


        public int DocumentID { get; set; }


        /// <summary>
        /// Nullable and with no navigation property, unlike PeerReviewID and DocumentID.
        /// </summary>
        public int? SourceDocumentID { get; set; }


        /// <summary>
        /// Validation rejects 0 and negative values here and on AddedByUserID.
        /// </summary>
        [Range(1, Int32.MaxValue)]
        public int DisplayOrder { get; set; }


        [Range(1, Int32.MaxValue)]
        public int AddedByUserID { get; set; }


        public DateTime AddedDateTime { get; set; }


        [ForeignKey("PeerReviewID")]
        public virtual PeerReview PeerReview { get; set; }


        [ForeignKey("DocumentID")]
        public virtual Document Document { get; set; }
    }
}
