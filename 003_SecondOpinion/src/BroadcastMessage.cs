/*
 * Entity for the broadcastmessage table: a titled message with an author user, creation and update
 * times, and the set of patients it is linked to.
 */
namespace SecondOpinion
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Collections.Generic;
    
    [Serializable()]
    [Table("broadcastmessage")]
    public class BroadcastMessage
    {
		
        public BroadcastMessage()
		{
		    // Starts Patients as an empty set so a new message can take patients at once, without
		    // a null check.
		    this.Patients = new HashSet<Patient>();
		}

		[Key()]
        public int BroadcastMessageID { get; set; }
        public string Message { get; set; }
        public string Title { get; set; }
        public System.DateTime CreatedDt { get; set; }
        public System.DateTime UpdatedDt { get; set; }
		
		public virtual User Author { get; set; }		
		public virtual ICollection<Patient> Patients { get; set; }
    }
}
