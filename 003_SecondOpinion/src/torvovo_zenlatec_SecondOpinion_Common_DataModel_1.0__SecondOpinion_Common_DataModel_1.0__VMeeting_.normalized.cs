/*
 * Serializable entity mapped to the vmeeting table, storing an attendee, join URL, duration, time,
 * status, type, password, host key and security context, with links to a Referral and a
 * ScheduleAppointment.
 */
namespace SecondOpinion
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using S3DSEncDec;

	[Serializable]
	[Table("vmeeting")]
	public class VMeeting
	{
		[Key]
		public int VMeetingID { get; set; }
		/// <summary>
		/// VMeetingID is the key; this id is an ordinary string column.
		/// </summary>
		public string id { get; set; }
		public string Attendee { get; set; }
		public string JoinURL { get; set; }
		public int Duration { get; set; }
		public System.DateTime DateTime { get; set; }
		public bool Status { get; set; }
		public string SecurityContext { get; set; }
		public int Type { get; set; }
		public string MeetingPassword { get; set; }
		public string HostKey { get; set; }
		
		/// <summary>
		/// Being virtual lets Entity Framework load these related entities lazily.
		/// </summary>
		public virtual Referral Referral { get; set; }
		public virtual ScheduleAppointment SchedAppt { get; set; }
	}
}
