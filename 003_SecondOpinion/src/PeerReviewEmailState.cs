/*
 * Maps one row of the peerreviewemailstate table and stores, for a user and a peer review, a
 * last-notified activity ID and timestamp. Both are nullable, so a row can exist with neither
 * value recorded yet.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace SecondOpinion
{
	[Serializable]
	[Table("peerreviewemailstate")]
	public class PeerReviewEmailState
	{
		int _PeerReviewEmailStateID;
		int _PeerReviewID;
		int _UserID;
		long? _LastNotifiedActivityID;
		DateTime? _LastNotifiedDateTime;

		[Key]
		[DatabaseGenerated( DatabaseGeneratedOption.Identity )]
		public int PeerReviewEmailStateID { get { return _PeerReviewEmailStateID; } set { _PeerReviewEmailStateID = value; } }
		public int PeerReviewID { get { return _PeerReviewID; } set { _PeerReviewID = value; } }
		public int UserID { get { return _UserID; } set { _UserID = value; } }
		/// <summary>
		/// Null rather than 0 marks that no activity ID has been stored.
		/// </summary>
		public long? LastNotifiedActivityID { get { return _LastNotifiedActivityID; } set { _LastNotifiedActivityID = value; } }
		public DateTime? LastNotifiedDateTime { get { return _LastNotifiedDateTime; } set { _LastNotifiedDateTime = value; } }

		PeerReview _PeerReview;
		/// <summary>
		/// Set through PeerReviewID, so the key and this navigation should refer to the same
		/// review.
		/// </summary>
		[ForeignKey("PeerReviewID")]
		public virtual PeerReview PeerReview { get { return _PeerReview; } set { _PeerReview = value; } }
	}
}
