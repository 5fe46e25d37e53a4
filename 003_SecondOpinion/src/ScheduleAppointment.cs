/*
 * Entity Framework entity for a scheduled appointment, mapped to the scheduleappointment table,
 * with its text, timing, status and links to a site, patient, referral, user and groups. Every
 * property passes straight through to a private field with no checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace SecondOpinion
{
    /// <summary>
    /// Binary serialization copies the private fields, so the Site, Patient, Referral, User and
    /// Group objects they reference must be serializable too.
    /// </summary>
    [Serializable()]
    [Table("scheduleappointment")]
    public class ScheduleAppointment
    {
        int scheduleAppointmentID;
        string title;
        string description;
        string attendees;
        int sequence;
        /// <summary>
        /// A plain integer with no foreign key mapping here, separate from the User navigation
        /// property.
        /// </summary>
        int autherID;
        Site site;
        DateTime date;
        /// <summary>
        /// Date, TimeStart and TimeEnd are independent values; nothing here requires TimeEnd to
        /// fall after TimeStart or on Date.
        /// </summary>
        DateTime timeStart;
        DateTime timeEnd;
        DateTime lastNotificationSent;
        string statusColor;
        string zCallout;
        string authorTZIANA;
        Patient patient;
        Referral referral;
        User user;
        ICollection<Group> groups;
 

        public ScheduleAppointment()
        {
            // Starting with an empty set lets callers add groups to a new appointment without a
            // null check, although the setter can still replace it.
            Groups = new HashSet<Group>();
        }

        [Key]
        public int ScheduleAppointmentID { get { return scheduleAppointmentID; } set { scheduleAppointmentID = value; } }
        public string Title { get { return title; } set { title = value; } }
        public string Description { get { return description; } set { description = value; } }
        public string Attendees { get { return attendees; } set { attendees = value; } }
        public int Sequence { get { return sequence; } set { sequence = value; } }
        public int AutherID { get { return autherID; } set { autherID = value; } }
        public virtual Site Site { get { return site; } set { site = value; } }
        public DateTime Date { get { return date; } set { date = value; } }
        public DateTime TimeStart { get { return timeStart; } set { timeStart = value; } }
        public DateTime TimeEnd { get { return timeEnd; } set { timeEnd = value; } }
        public DateTime LastNotificationSent { get { return lastNotificationSent; } set { lastNotificationSent = value; } }
        public string StatusColor { get { return statusColor; } set { statusColor = value; } }
        public string ZCallout { get { return zCallout; } set { zCallout = value; } }
        public string AuthorTZIANA { get { return authorTZIANA; } set { authorTZIANA = value; } }
        
        public virtual Patient Patient { get { return patient; } set { patient = value; } }
        public virtual Referral Referral { get { return referral; } set { referral = value; } }
        public virtual User User { get { return user; } set { user = value; } }

        public virtual ICollection<Group> Groups { get { return groups; } set { groups = value; } }
    }
}
