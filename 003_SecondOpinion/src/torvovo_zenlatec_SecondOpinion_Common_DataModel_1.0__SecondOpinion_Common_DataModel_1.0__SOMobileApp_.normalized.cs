/*
 * Serializable entity mapped to the somobileapp table, recording a device ID, a count of patients
 * synced, an optional last sync time and its related Site entities.
 */
namespace SecondOpinion
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.DataAnnotations;
	using System.ComponentModel.DataAnnotations.Schema;
	using S3DSEncDec;

	[Serializable]
	[Table("somobileapp")]
	public class SOMobileApp
	{
		public SOMobileApp()
		{
			// Starting with an empty set lets a new instance take sites without a null check.
			this.Sites = new HashSet<Site>();
		}
	
		[Key]
		public int SOMobileAppID { get; set; }
		public string DeviceID { get; set; }
		public int PatientsSyncedTo { get; set; }
		public DateTime? LastSyncDt { get; set; }
		
		public virtual ICollection<Site> Sites { get; set; }
	}
}
