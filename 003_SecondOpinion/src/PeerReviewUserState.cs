/*
 * Entity mapped to peerreviewuserstate that records, for each user and peer review, the last
 * activity viewed and when it was viewed.
 */
namespace SecondOpinion {
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Serializable]
    [Table("peerreviewuserstate")]
    public class PeerReviewUserState {
        [Key]
        public long PeerReviewUserStateID { get; set; }
        public int PeerReviewID { get; set; }
        public int UserID { get; set; }
        public Nullable<long> LastViewedActivityID { get; set; }
        public Nullable<System.DateTime> LastViewedDateTime { get; set; }
        /// <summary>
        /// Binds the PeerReview navigation property to the PeerReviewID column as its foreign key.
        /// </summary>
        [ForeignKey("PeerReviewID")]
        public virtual PeerReview PeerReview { get; set; }
    }
}
