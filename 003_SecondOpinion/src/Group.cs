/*
 * Describes a group record stored in the "group" table, holding its name, flags, timestamps and
 * links to patients, users, sites and schedule appointments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("group")]
    public class Group
    {
        /// <summary>
        /// Starts every collection as an empty HashSet so members can be added to a new group
        /// without null checks; DefaultSite stays null until assigned.
        /// </summary>
        public Group()
        {
            this.Patients = new HashSet<Patient>();
            this.Users = new HashSet<User>();
            this.PatientsOfSites = new HashSet<Site>();
            this.UsersOfSites = new HashSet<Site>();
            this.ScheduleAppointments = new HashSet<ScheduleAppointment>();
        }
    
        /// <summary>
        /// Marks GroupID as the primary key of the group table.
        /// </summary>
        [Key]
        public int GroupID { get; set; }
        public string Name { get; set; }
        public bool IsSecurityGroup { get; set; }
        public bool IsPublic { get; set; }
        public System.DateTime CreatedDt { get; set; }
        public System.DateTime UpdatedDt { get; set; }
    
        public virtual Site DefaultSite { get; set; }
        public virtual ICollection<Patient> Patients { get; set; }
        public virtual ICollection<User> Users { get; set; }
        /// <summary>
        /// These are two distinct site collections, each filled separately.
        /// </summary>
        public virtual ICollection<Site> PatientsOfSites { get; set; }
        public virtual ICollection<Site> UsersOfSites { get; set; }
        public virtual ICollection<ScheduleAppointment> ScheduleAppointments { get; set; }
    }
}
