/*
 * Maps the patient table: demographic, insurance, lock and Covid follow-up fields, plus navigation
 * to the patient's site, author and user account. It also holds collections of referrals,
 * documents, shares, contacts, vitals and image documents. Two members are computed rather than
 * stored. Doctors flattens the doctors of every referral, and getUncompleteDocs filters
 * ImageDocuments. Both read the navigation collections, so they work on whatever those collections
 * hold when called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("patient")]
    public class Patient
    {
        /// <summary>
        /// Every collection starts as an empty HashSet, so Doctors and getUncompleteDocs return
        /// empty sequences instead of throwing on a new Patient. Callers can also Add to a
        /// collection before the patient is saved.
        /// </summary>
        public Patient()
        {
            Referrals = new HashSet<Referral>();
            Documents = new HashSet<Document>();
            Shares = new HashSet<Share>();
            Users = new HashSet<User>();
            BroadcastMessages = new HashSet<BroadcastMessage>();
            Addresses = new HashSet<Address>();
            PhoneNumbers = new HashSet<PhoneNumber>();
            Comments = new HashSet<Comment>();
            Groups = new HashSet<Group>();
            NotificationEmails = new HashSet<Email>();
            NotificationPhoneNumbers = new HashSet<PhoneNumber>();
            Vitals = new HashSet<Vital>();
            VitalDevices = new HashSet<VitalDevice>();
            ImageDocuments = new HashSet<ImageDocument>();
        }

        [Key]
        public int PatientID { get; set; }
        public string VisibleID { get; set; }
        public string SPatientID { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// DateOfBirth and the other DateTime fields are not nullable, so a value never set reads
        /// as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DateOfBirth { get; set; }
        public string Gender { get; set; }
        public string Email { get; set; }
        public string FileDirectory { get; set; }
        public string ViewPageName { get; set; }
        /// <summary>
        /// Height is free text while Weight is an int, so fractional weights cannot be stored.
        /// isWeightKGS is the flag kept beside Weight.
        /// </summary>
        public string Height { get; set; }
        public int Weight { get; set; }
        public bool isWeightKGS { get; set; }
        /// <summary>
        /// isPreg and PHAReviewed are nullable, so null stays distinct from false.
        /// </summary>
        public bool? isPreg { get; set; }
        public bool? PHAReviewed { get; set; }
        public string PrimaryLanguage { get; set; }
        public string Race { get; set; }
        public string Religion { get; set; }
        public string MaritalStatus { get; set; }
        public string InsuranceCarrier { get; set; }
        public string InsurancePhone { get; set; }
        public string InsuranceGroup { get; set; }
        public string InsuranceBin { get; set; }
        public string InsuranceMemberID { get; set; }
        public string InsurancePCN { get; set; }
        public string InsuranceNotes { get; set; }
        public string AccountNumber { get; set; }
        public string Description { get; set; }
        public string PersonalRelationshipCode { get; set; }
        public string PPlusPatientID { get; set; }
        public string SOClientFolderID { get; set; }
        public int OEMRpid { get; set; }
        public string AddtnlInfo { get; set; }
        public string GuardianName { get; set; }
        public string GuardianRelationship { get; set; }
        public string Examiner { get; set; }
        public string VSeeUser { get; set; }
        public bool UseFrench { get; set; }
        public bool Locked { get; set; }
        /// <summary>
        /// LockedBy is a plain int, not a User navigation, and defaults to 0 when never set.
        /// </summary>
        public int LockedBy { get; set; }
        public DateTime CovidDailyFollowupStart { get; set; }
        public DateTime CovidDailyFollowupEnd { get; set; }
        public string CovidExposureForm { get; set; }
        public string CovidExposureNextFormGUID { get; set; }
        public int CovidExposureRiskLevel { get; set; }
        public DateTime CovidExposureRiskLevelSetDate { get; set; }
        public bool HasSentCovidExposureSymptomNotification { get; set; }
        public DateTime LastCDNotificationSent { get; set; }
        // The patient's picture that the document tree shows for the site (utility.JstreeLoaders GetJstreeDocuments).
        public string ImageURL { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }
        public string LastViewedBy { get; set; }

        public virtual Site Site { get; set; }
        public virtual User Author { get; set; }
        public virtual User PatientUser { get; set; }
        public virtual Consent Consent { get; set; }
        public virtual DonorPatient DonorPatient { get; set; }
        public virtual VitalRange VitalRange { get; set; }
        public virtual ICollection<Referral> Referrals { get; set; }
        public virtual ICollection<Document> Documents { get; set; }
        public virtual ICollection<Share> Shares { get; set; }
        public virtual ICollection<User> Users { get; set; }
        public virtual ICollection<BroadcastMessage> BroadcastMessages { get; set; }
        public virtual ICollection<Address> Addresses { get; set; }
        public virtual ICollection<PhoneNumber> PhoneNumbers { get; set; }
        public virtual ICollection<Comment> Comments { get; set; }
        public virtual ICollection<Group> Groups { get; set; }
        public virtual ICollection<Email> NotificationEmails { get; set; }
        /// <summary>
        /// A second collection of the same PhoneNumber type, kept separate from PhoneNumbers.
        /// </summary>
        public virtual ICollection<PhoneNumber> NotificationPhoneNumbers { get; set; }
        public virtual ICollection<Vital> Vitals { get; set; }
        public virtual ICollection<VitalDevice> VitalDevices { get; set; }
        public virtual ICollection<ImageDocument> ImageDocuments { get; set; }

        /// <summary>
        /// The doctors of the patient's referrals (ws/utility.ChatTopics).
        /// </summary>
        [NotMapped]
        public IEnumerable<ReferralDoctors> Doctors { get { return Referrals.SelectMany(x => x.ReferralDoctors); } }

        /// <summary>
        /// The patient's documents not filled in yet (no file).
        /// </summary>
        public IEnumerable<ImageDocument> getUncompleteDocs()
        {
            // A null or empty file name marks a document not yet filled in. The result is a
            // deferred query, so it is evaluated again over ImageDocuments each time it is
            // enumerated.
            return ImageDocuments.Where(x => string.IsNullOrEmpty(x.ImageFilename));
        }
    }
}
