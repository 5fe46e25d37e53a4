/*
 * Entity Framework entity mapped to the referral table, holding a referral's text sections, flags
 * and timestamps along with links to its patient, author, specialties, up to ten diagnoses and
 * seven child collections. The virtual navigation properties let EF create lazy-loading proxies,
 * and the constructor starts every collection empty.
 */
using System;
using System.Data.Entity;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace SecondOpinion
{
    [Serializable]
    [Table("referral")]
    public class Referral
    {
        /// <summary>
        /// Starting each collection as an empty HashSet lets code add children to a new, unsaved
        /// Referral without null checks.
        /// </summary>
        public Referral()
        {
            this.Documents = new HashSet<Document>();
            this.Comments = new HashSet<Comment>();
            this.Doctors = new HashSet<Doctor>();
            this.Shares = new HashSet<Share>();
            this.Consultations = new HashSet<Consultation>();
            this.ReferralDoctors = new HashSet<ReferralDoctors>();
            this.ImageDocuments = new HashSet<ImageDocument>();
        }
        /// <summary>
        /// Primary key; by EF convention a single int key is store-generated, so it stays 0 until
        /// the row is inserted.
        /// </summary>
        [Key]
        public int ReferralID { get; set; }
        public string SecondaryID { get; set; }
        public string Summary { get; set; }
        public int Urgency { get; set; }
        public string Body { get; set; }
        public bool Locked { get; set; }
        public int LockedBy { get; set; }
        public string SODCRC { get; set; }
        public string ClinicLocation { get; set; }
        public string invoiceNumber { get; set; }
        public bool Ready { get; set; }
        public bool Complete { get; set; }
        public bool isPublic { get; set; }
        public bool isPublicViewable { get; set; }
        public int OEMREncounterID { get; set; }
        /// <summary>
        /// These are non-nullable DateTime values, so an instance whose code never assigns them
        /// holds DateTime.MinValue.
        /// </summary>
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }
        public string PostID { get; set; }
        public string ClinicalHistory { get; set; }
        public string FamilyHistory { get; set; }
        public string MedicalHistory { get; set; }
        public string Medications { get; set; }
        public string PersonalHistory { get; set; }
        public string PhysicalExam { get; set; }
        public string TestResults { get; set; }
        public string TreatmentPlan { get; set; }
        public string VisibleID { get; set; }
        public string MaskedVisibleID { get; set; }
        public string StatusDescription { get; set; }
        /// <summary>
        /// Ten separate references give ten diagnosis slots, and EF maps each one to its own
        /// foreign-key column on referral, so a referral holds at most ten and unused slots stay
        /// null.
        /// </summary>
        public virtual Diagnosis Diagnosis1 { get; set; }
        public virtual Diagnosis Diagnosis2 { get; set; }
        public virtual Diagnosis Diagnosis3 { get; set; }
        public virtual Diagnosis Diagnosis4 { get; set; }
        public virtual Diagnosis Diagnosis5 { get; set; }
        public virtual Diagnosis Diagnosis6 { get; set; }
        public virtual Diagnosis Diagnosis7 { get; set; }
        public virtual Diagnosis Diagnosis8 { get; set; }
        public virtual Diagnosis Diagnosis9 { get; set; }
        public virtual Diagnosis Diagnosis10 { get; set; }
        public virtual Patient Patient { get; set; }
        /// <summary>
        /// Specialty and SubSpecialty both point to the Specialty type, but as two navigations they
        /// get separate foreign-key columns and can differ.
        /// </summary>
        public virtual Specialty Specialty { get; set; }
        public virtual Specialty SubSpecialty { get; set; }
        public virtual User Author { get; set; }
        public virtual ICollection<Document> Documents { get; set; }
        public virtual ICollection<Comment> Comments { get; set; }
        public virtual ICollection<Doctor> Doctors { get; set; }
        public virtual ICollection<Share> Shares { get; set; }
        public virtual ICollection<Consultation> Consultations { get; set; }
        /// <summary>
        /// This is a collection of an entity type also named ReferralDoctors, kept apart from the
        /// Doctors collection above.
        /// </summary>
        public virtual ICollection<ReferralDoctors> ReferralDoctors { get; set; }
        public virtual ICollection<ImageDocument> ImageDocuments { get; set; }

    }
}
