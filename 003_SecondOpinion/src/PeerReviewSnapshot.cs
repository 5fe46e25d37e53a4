/*
 * Maps the peerreviewsnapshot table with one row per peer review; its key is also the foreign key
 * to PeerReview, and the required SnapshotHTML is stored as longtext.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("peerreviewsnapshot")]
    public class PeerReviewSnapshot
    {
        [Key]
        [ForeignKey("PeerReview")]
        public int PeerReviewID { get; set; }
        [Required]
        [Column(TypeName = "longtext")]
        public string SnapshotHTML { get; set; }
        public virtual PeerReview PeerReview { get; set; }
    }
}
