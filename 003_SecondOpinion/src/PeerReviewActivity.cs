/*
 * Entity mapped to the peerreviewactivity table that records one action on a peer review, with
 * navigation to the review and, optionally, to a comment.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion {
    [Table("peerreviewactivity")]
    [Serializable]
    public class PeerReviewActivity {
        public PeerReviewActivity() { 
        }

        [Key]
        public long PeerReviewActivityID { get; set; }
        public int PeerReviewID { get; set; }
        public int ActivityTypeID { get; set; }
        /// <summary>
        /// Plain user ID with no navigation property.
        /// </summary>
        public int PerformedByUserID { get; set; }
        /// <summary>
        /// Nullable, so an activity may have no comment; the ForeignKey attribute below maps this
        /// to PeerReviewComment.
        /// </summary>
        public long? PeerReviewCommentID { get; set; }
        public DateTime ActivityDateTime { get; set; }

        [ForeignKey("PeerReviewID")]
        public virtual PeerReview PeerReview { get; set; }

        [ForeignKey("PeerReviewCommentID")]
        public virtual PeerReviewComment PeerReviewComment { get; set; }

    }
}
