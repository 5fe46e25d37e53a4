/*
 * Entity Framework entity mapped to the vmh table, with a key, two meeting string fields, and
 * start and creation timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("vmh")]
    public class VMH
    {
        [Key]
        public int VMHID { get; set; }
        public string pMeetingID { get; set; }
        public string MeetingLink { get; set; }
        public DateTime StartedDt { get; set; }
        public DateTime CreatedDt { get; set; }
    }
}
