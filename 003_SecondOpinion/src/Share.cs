/*
 * A row of the share table: a named grant with an Active flag, a ClaimToken, an Expiration and a
 * RestrictedToUsers string. Collection properties link it to the users, sites, referrals, patients
 * and documents it covers. A separate RemovedUsers set is kept beside Users.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("share")]
    public class Share
    {
        /// <summary>
        /// All six collections start empty, so a new Share can be filled with Add calls before it
        /// is saved, without null checks.
        /// </summary>
        public Share()
        {
            Users = new HashSet<User>();
            Sites = new HashSet<Site>();
            Referrals = new HashSet<Referral>();
            Patients = new HashSet<Patient>();
            Documents = new HashSet<Document>();
            RemovedUsers = new HashSet<User>();
        }

        [Key]
        public int ShareID { get; set; }
        public string Name { get; set; }
        public int AuthorId { get; set; }
        public bool Active { get; set; }
        public string ClaimToken { get; set; }
        public string RestrictedToUsers { get; set; }
        public DateTime Expiration { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }

        public virtual ICollection<User> Users { get; set; }
        public virtual ICollection<Site> Sites { get; set; }
        public virtual ICollection<Referral> Referrals { get; set; }
        public virtual ICollection<Patient> Patients { get; set; }
        public virtual ICollection<Document> Documents { get; set; }
        public virtual ICollection<User> RemovedUsers { get; set; }
    }
}
