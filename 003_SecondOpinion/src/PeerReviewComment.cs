/*
 * Maps one comment on a peer review to the "peerreviewcomment" table through data annotations.
 * Each comment belongs to a review by PeerReviewID and may name a parent comment, so replies form
 * a tree through ParentComment and Replies. Deletion is recorded with a flag plus the deleting
 * user and time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Schema = System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Schema.Table("peerreviewcomment")]
    public class PeerReviewComment
    {
        public PeerReviewComment()
        {
            // Starts Replies as an empty set so replies can be added to a new comment without a
            // null check.
            Replies = new HashSet<PeerReviewComment>();
        }

        [Key]
        public long PeerReviewCommentID { get; set; }

        public int PeerReviewID { get; set; }

        [Required]
        [MaxLength(200)]
        public string SectionKey { get; set; }

        [MaxLength(500)]
        public string SectionTitle { get; set; }

        /// <summary>
        /// Null marks a top-level comment; otherwise it holds the key of the comment being replied
        /// to, and backs ParentComment.
        /// </summary>
        public long? ParentPeerReviewCommentID { get; set; }

        [Schema.Column(TypeName = "longtext"), Required]
        public string CommentText { get; set; }

        public int CreatedByUserID { get; set; }

        public DateTime CreatedDateTime { get; set; }

        public int? ModifiedByUserID { get; set; }

        public DateTime? ModifiedDateTime { get; set; }

        public bool IsDeleted { get; set; }

        public int? DeletedByUserID { get; set; }

        public DateTime? DeletedDateTime { get; set; }

        [Schema.ForeignKey("PeerReviewID")]
        public virtual PeerReview PeerReview { get; set; }

        [Schema.ForeignKey("ParentPeerReviewCommentID")]
        public virtual PeerReviewComment ParentComment { get; set; }

        /// <summary>
        /// Ties Replies to ParentComment so both ends share the single ParentPeerReviewCommentID
        /// key instead of forming two relationships.
        /// </summary>
        [Schema.InverseProperty("ParentComment")]
        public virtual ICollection<PeerReviewComment> Replies { get; set; }
    }
}
