/*
 * Entity class for the user table, one row per account. It holds profile and login strings, many
 * boolean permission flags, several timestamps, and navigation properties to related sites,
 * addresses, referrals, shares, schedules and other records. The constructor starts every
 * collection empty, so callers can add related items at once, while the two single-valued
 * references start out null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    /// <summary>
    /// Mapped to the table named user, the name the migrations use in their foreign keys, such as
    /// the one from vmeetingcredential.
    /// </summary>
    [Serializable]
    [Table("user")]
    public class User
    {
        /// <summary>
        /// Primary key; the User_UserID column of vmeetingcredential refers to this value.
        /// </summary>
        [Key]
        public int UserID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleInitial { get; set; }
        public string Email { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string PasswordSalt { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Roles is a single string, not a collection, so any split into separate roles happens
        /// outside this class.
        /// </summary>
        public string Roles { get; set; }
        public string OEMRURL { get; set; }
        public string OEMRUsername { get; set; }
        public string OEMRPassword { get; set; }
        public string ZimbraUsername { get; set; }
        public string ZimbraPassword { get; set; }
        public string ZimbraURL { get; set; }
        public string Website { get; set; }
        public string Description { get; set; }
        public string DaltavioUserID { get; set; }
        public string resetToken { get; set; }
        public string registrationToken { get; set; }
        public bool isViewDetailsType { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so a user with no reset pending still carries a value
        /// here, default(DateTime) unless set. LastLoginAttemptDate below is nullable and can be
        /// empty.
        /// </summary>
        public DateTime resetTokenCreatedDt { get; set; }
        public bool Specialist { get; set; }
        public bool RestrictedSpecialist { get; set; }
        public bool ViewAttr { get; set; }
        public bool CreateAttr { get; set; }
        public bool ModifyAttr { get; set; }
        public bool CustomizeAttr { get; set; }
        public bool LockAttr { get; set; }
        public bool CoordinatorAttr { get; set; }
        public bool ViewRefContentAttr { get; set; }
        public bool CreateMeetings { get; set; }
        public bool CreateShares { get; set; }
        public bool PeerReviewAttr { get; set; }
        public bool ViewOnlyPublicAttr { get; set; }
        public bool QAAttr { get; set; }
        public bool RestrictedByPatient { get; set; }
        public bool ViewAccessLogsAttr { get; set; }
        public bool ComplianceOfficerAttr { get; set; }
        public bool AllowReferralDateChange { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }
        public string PPlusUserID { get; set; }
        public bool HasSentNotificationBeforeUserSignedIn { get; set; }
        /// <summary>
        /// No range is enforced in this class, so zero and negative quotas are accepted.
        /// </summary>
        public int Quota { get; set; }
        public DateTime ExpirationDt { get; set; }
        public DateTime PasswordResetLastDt { get; set; }
        public DateTime? LastLoginAttemptDate { get; set; }
        public bool AutomaticallyReceiveOptInText { get; set; }
        public bool IsResearcher { get; set; }
        /// <summary>
        /// The navigation properties are virtual so Entity Framework can substitute lazy-loading
        /// proxies, which lets related rows load on first access instead of with the user.
        /// </summary>
        public virtual ICollection<Site> Sites { get; set; }
        public virtual ICollection<Address> Addresses { get; set; }
        public virtual ICollection<PhoneNumber> PhoneNumbers { get; set; }
        public virtual ICollection<Referral> Referrals { get; set; }
        public virtual ICollection<Share> Shares { get; set; }
        public virtual ICollection<SigRConnection> SigRConnections { get; set; }
        public virtual ICollection<ScheduleAvailability> ScheduleAvailabilities { get; set; }
        public virtual ICollection<ScheduleAppointment> ScheduleAppointments { get; set; }
        public virtual ICollection<VMeetingCredential> VMeetingCredentials { get; set; }
        public virtual Site DefaultSite { get; set; }
        public virtual ICollection<Patient> Patients { get; set; }
        public virtual ICollection<Group> RestrictedByGroups { get; set; }
        /// <summary>
        /// Shares and RemovedShares both hold Share items, so the same type is linked to a user
        /// through two separate relationships.
        /// </summary>
        public virtual ICollection<Share> RemovedShares { get; set; }
        /// <summary>
        /// A reference back to the User type itself; like DefaultSite, the constructor does not set
        /// it.
        /// </summary>
        public virtual User AuthorNotificationRequest { get; set; }
        /// <summary>
        /// Gives each collection an empty HashSet, so a newly built user can take Add calls without
        /// null checks. A HashSet also ignores a second Add of the same object.
        /// </summary>
        public User()
        {
            Referrals = new HashSet<Referral>();
            Sites = new HashSet<Site>();
            Addresses = new HashSet<Address>();
            PhoneNumbers = new HashSet<PhoneNumber>();
            Shares = new HashSet<Share>();
            SigRConnections = new HashSet<SigRConnection>();
            ScheduleAvailabilities = new HashSet<ScheduleAvailability>();
            ScheduleAppointments = new HashSet<ScheduleAppointment>();
            VMeetingCredentials = new HashSet<VMeetingCredential>();
            Patients = new HashSet<Patient>();
            RestrictedByGroups = new HashSet<Group>();
            RemovedShares = new HashSet<Share>();
        }
    }
}
