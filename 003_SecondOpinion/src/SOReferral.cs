/*
 * Entity Framework entity for one referral record, stored in the soreferral table. Every property
 * passes straight through to a private backing field with no validation, so any value, null
 * strings included, reaches the database as set. The strings are free-form text. The dates are
 * non-nullable DateTimes. Document links the referral to a related document row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace SecondOpinion
{
    /// <summary>
    /// [Serializable] lets binary serialization copy the private fields, including the Document
    /// reference, so renaming a field changes the serialized shape.
    /// </summary>
    [Serializable()]
    [Table("soreferral")]
    public class SOReferral
    {
        private int _SOReferralID;
        private DateTime _ReferralDate;
        
        /// <summary>
        /// CaseNumber is a plain int, so 0 cannot be told apart from a number that was never set.
        /// </summary>
        private int _CaseNumber;
        private string _Country;
        private string _ReferredBy;
        private string _PhoneNumber;
        private string _Fax;
        private string _Email;
        private string _ProvisionalDiag;
        private string _ToSpecialty;
        private string _ToPhys;
        private string _ConsultType;
        /// <summary>
        /// DateTime is a value type, so an unset date holds DateTime.MinValue rather than null, and
        /// EF maps it to a non-nullable column.
        /// </summary>
        private DateTime _PreferredDateTime;

        private string _History;
        private string _Findings;
        private string _Results;
        private string _Comments;
        private string _Questions;
        
        /// <summary>
        /// Nothing in this class sets these stamps. The code that saves the entity must fill them,
        /// or they stay at DateTime.MinValue.
        /// </summary>
        private DateTime _CreatedDt;
        private DateTime _UpdatedDt;

        /* Navigation properties  */
        private Document _Document;


        /// <summary>
        /// EF uses this parameterless constructor to materialize rows. It leaves every field at its
        /// default.
        /// </summary>
        public SOReferral()
        {
        }

        /// <summary>
        /// By EF convention a single int key is store-generated, so a new SOReferral holds 0 here
        /// until it is saved.
        /// </summary>
        [Key()]
        public int SOReferralID
        {
            get { return this._SOReferralID; }

            set { this._SOReferralID = value; }
        }

        public DateTime ReferralDate
        {
            get { return this._ReferralDate; }

            set { this._ReferralDate = value; }
        }

        public int CaseNumber
        {
            get { return this._CaseNumber; }

            set { this._CaseNumber = value; }
        }
        public string Country
        {
            get { return this._Country; }

            set { this._Country = value; }
        }
        public string ReferredBy
        {
            get { return this._ReferredBy; }

            set { this._ReferredBy = value; }
        }
        public string PhoneNumber
        {
            get { return this._PhoneNumber; }

            set { this._PhoneNumber = value; }
        }
        public string Fax
        {
            get { return this._Fax; }

            set { this._Fax = value; }
        }

        public string Email
        {
            get { return this._Email; }

            set { this._Email = value; }
        }
        public string ProvisionalDiag
        {
            get { return this._ProvisionalDiag; }

            set { this._ProvisionalDiag = value; }
        }
        public string ToSpecialty
        {
            get { return this._ToSpecialty; }

            set { this._ToSpecialty = value; }
        }
        public string ToPhys
        {
            get { return this._ToPhys; }

            set { this._ToPhys = value; }
        }
        public string ConsultType
        {
            get { return this._ConsultType; }

            set { this._ConsultType = value; }
        }

        public DateTime PreferredDateTime
        {
            get { return this._PreferredDateTime; }

            set { this._PreferredDateTime = value; }
        }
        public string History
        {
            get { return this._History; }

            set { this._History = value; }
        }
        public string Findings
        {
            get { return this._Findings; }

            set { this._Findings = value; }
        }
        public string Results
        {
            get { return this._Results; }

            set { this._Results = value; }
        }
        public string Comments
        {
            get { return this._Comments; }

            set { this._Comments = value; }
        }
        public string Questions
        {
            get { return this._Questions; }

            set { this._Questions = value; }
        }
        public DateTime CreatedDt
        {
            get { return this._CreatedDt; }

            set { this._CreatedDt = value; }
        }


        public DateTime UpdatedDt
        {
            get { return this._UpdatedDt; }

            set { this._UpdatedDt = value; }
        }


        /// <summary>
        /// Declared virtual so EF can substitute a proxy that loads the related document on first
        /// access when lazy loading is on. Nothing in this class assigns it.
        /// </summary>
        public virtual Document Document
        {
            get { return _Document; }

            set { _Document = value; }
        }

    }
}
