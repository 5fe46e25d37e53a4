/*
 * Maps one row of the peerreviewassignment table, linking a peer review to a recipient given by a
 * type and an ID, plus who assigned it and when. Validation attributes bound the recipient and
 * assigner values. PeerReviewID is the foreign key behind the PeerReview navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace SecondOpinion
{
	[Serializable]
	[Table("peerreviewassignment")]
	public class PeerReviewAssignment
	{
		/// <summary>
		/// New instances start active, so a caller must clear IsActive explicitly to create an
		/// inactive assignment.
		/// </summary>
		public PeerReviewAssignment()
		{
			IsActive = true;
		}

		int _PeerReviewAssignmentID;
		int _PeerReviewID;
		int _RecipientType;
		int _RecipientID;
		bool _IsActive;
		int _AssignedByUserID;
		DateTime _AssignedDateTime;

		[DatabaseGenerated( DatabaseGeneratedOption.Identity )]
		[Key]
		public int PeerReviewAssignmentID { get { return _PeerReviewAssignmentID; } set { _PeerReviewAssignmentID = value; } }
		public int PeerReviewID { get { return _PeerReviewID; } set { _PeerReviewID = value; } }
		/// <summary>
		/// Only 1 and 2 pass validation, so the default 0 of a new instance fails until the type is
		/// set.
		/// </summary>
		[Range( 1, 2 )]
		public int RecipientType { get { return _RecipientType; } set { _RecipientType = value; } }
		/// <summary>
		/// The lower bound of 1 makes an unset ID of 0 fail validation.
		/// </summary>
		[Range( 1, int.MaxValue )]
		public int RecipientID { get { return _RecipientID; } set { _RecipientID = value; } }
		public bool IsActive { get { return _IsActive; } set { _IsActive = value; } }
		[Range( 1, int.MaxValue )]
		public int AssignedByUserID { get { return _AssignedByUserID; } set { _AssignedByUserID = value; } }
		public DateTime AssignedDateTime { get { return _AssignedDateTime; } set { _AssignedDateTime = value; } }

		PeerReview _PeerReview;
		[ForeignKey("PeerReviewID")]
		public virtual PeerReview PeerReview { get { return _PeerReview; } set { _PeerReview = value; } }
	}
}
