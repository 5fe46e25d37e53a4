/*
 * Entity Framework entity for the audit table: each row records an action with its session, source
 * and creation time, plus IDs and readable names for the related site, patient, referral and
 * object.
 */
using System;
using System.ComponentModel.DataAnnotations;
using SecondOpinion.Migrations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("audit")]
    public class Audit
    {
        [Key]
        public int AuditID  { get; set; }
        public String Action { get; set; }
        public String Session { get; set; }
        public String Source { get; set; }
        public DateTime CreatedDt { get; set; }
        public int CUID  { get; set; }
        public String CUUsername { get; set; }
        public int SiteID  { get; set; }
        public String SiteName { get; set; }
        /// <summary>
        /// These int IDs are not nullable, so an ID left unset is saved as 0 rather than NULL.
        /// </summary>
        public int PatientID  { get; set; }
        public String PatientVisibleID { get; set; }
        public int ReferralID  { get; set; }
        public String ReferralVisibleID { get; set; }
        public String ObjectType { get; set; }
        public int ObjectID  { get; set; }
        public String ObjectAddtnl { get; set; }
    }
}
