/*
 * Entity Framework entity mapped to the consultation table: a text body, lock state, timestamps
 * and a completion flag, plus links to a Document and a Referral.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
	[Table("consultation")]
	public class Consultation
	{
		[Key]
		public int ConsultationID { get; set; }
		public string SecondaryID { get; set; }
		public string Body { get; set; }
		public bool Locked { get; set; }
		public int LockedBy { get; set; }
		public DateTime CreatedDt { get; set; }
		public DateTime UpdatedDt { get; set; }
		public bool Complete { get; set; }

		/// <summary>
		/// Virtual, so Entity Framework can lazy-load these through proxies.
		/// </summary>
		public virtual Document Document { get; set; }
		public virtual Referral Referral { get; set; }
	}
}
