/*
 * Entity Framework maps each instance to one row of the peerreview table, with scalar columns for
 * the review's document, site, round, status and its start, close and last-activity details. The
 * virtual navigation properties link the row to a snapshot and to child comments, activities, user
 * states, assignments and attached documents.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using System.Web.Security;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("peerreview")]
    public class PeerReview
    {
        /// <summary>
        /// Empty sets let code add children to a new review before it is saved, without null
        /// checks.
        /// </summary>
        public PeerReview() 
        {
            this.Comments = new HashSet<PeerReviewComment>();
            this.Activities = new HashSet<PeerReviewActivity>();
            this.UserStates = new HashSet<PeerReviewUserState>();
            this.Assignments = new HashSet<PeerReviewAssignment>();
            this.AttachedDocuments = new HashSet<PeerReviewDocument>();
        }

        [Key]
        public int PeerReviewID { get; set; }
        public int DocumentID { get; set; }
        public int DocumentTypeId { get; set; }
        public int SiteID { get; set; }
        public int ReviewRound { get; set; }
        public int? PreviousPeerReviewID { get; set; }
        public int StatusID { get; set; }
        public bool? IsActive { get; set; }
        public bool IsReady { get; set; }
        public int StartedByUserID { get; set; }
        public DateTime StartedDateTime { get; set; }
        public int? ClosedByUserID { get; set; }
        public DateTime? ClosedDateTime { get; set; }
        /// <summary>
        /// Validation rejects a close reason longer than 1000 characters.
        /// </summary>
        [MaxLength(1000)]
        public string CloseReason { get; set; }
        public long? LastActivityID { get; set; }
        public DateTime LastActivityDateTime { get; set; }
        /// <summary>
        /// The Version read earlier is compared when the row is saved, so an update fails with a
        /// concurrency error if another save has changed it.
        /// </summary>
        [ConcurrencyCheck]
        public int Version { get; set; }

        public virtual PeerReviewSnapshot Snapshot { get; set; }

        public virtual ICollection<PeerReviewComment> Comments { get; set; }

        public virtual ICollection<PeerReviewActivity> Activities { get; set; }

        public virtual ICollection<PeerReviewUserState> UserStates { get; set; }

        public virtual ICollection<PeerReviewAssignment> Assignments { get; set; }

        public virtual ICollection<PeerReviewDocument> AttachedDocuments { get; set; }
    }
}
