/*
 * Entity Framework entity for the doctor table: it holds a doctor's flags, timestamps and status,
 * plus navigation links to a site, a user, referrals and specialties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Table("doctor"), Serializable]
    public class Doctor
    {
        /// <summary>
        /// Both collections start empty, so referrals or specialties can be added to a new Doctor
        /// without a null check.
        /// </summary>
        public Doctor() {
            this.Referrals = new HashSet<Referral>();
            this.Specialties = new HashSet<Specialty>();
        }

        [Key]
        public int DoctorID { get; set; }

        public bool isRealDoctor { get; set; }

        public bool isAllSpecialties { get; set; }
        public DateTime CreatedDt { get; set; }

        public DateTime UpdatedDt { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Virtual so Entity Framework can override it in a proxy and load it lazily.
        /// </summary>
        public virtual Site Site { get; set; }


        public virtual User User { get; set; }
    
        public virtual ICollection<Referral> Referrals { get; set; }

        public virtual ICollection<Specialty> Specialties { get; set; }
    
    }
}
