/*
 * Maps a serializable entity to the table reviewbarprimarymd using data annotations: one int
 * primary key, a set of int columns, and references to a Patient and a Referral. Each public
 * property reads and writes its private backing field with no checks, so any int value, including
 * negatives, is accepted and stored unchanged.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace SecondOpinion
{
    /// <summary>
    /// Binary serialization walks the private fields, including the Patient and Referral
    /// references, so those objects must also be serializable when they are not null.
    /// </summary>
    [Serializable]
    [Table("reviewbarprimarymd")]
    public class ReviewBarPrimaryMD      
    {
        /// <summary>
        /// Unset int fields stay at their default of 0, so a new instance saves zeros unless the
        /// caller assigns values.
        /// </summary>
        private int _ReviewBarPrimaryMDID;
        private int _PatInfo;
        private int _ConsentRandU;
        private int _GovtPhotoUp;
        private int _PrescCardUp;
        private int _PrescCardFinder;
        private int _PrescEligibility;
        private int _PreBill;
        private int _QuickTransTelemed;
        private int _ApptTelemed;
        private int _ApptChaser;
        private int _PatVWaitingRoom;
        private int _TeleVisitCons;
        private int _MedPrescribed;
        private int _MedShipped;
        private Patient _Patient;
        private Referral _Referral;
        /// <summary>
        /// With a single int key, Entity Framework by convention expects the database to generate
        /// the value on insert.
        /// </summary>
        [Key]
        public int ReviewBarPrimaryMDID
        {
            get { return _ReviewBarPrimaryMDID; }
            set { _ReviewBarPrimaryMDID = value; }
        }
        public int PatInfo
        {
            get { return _PatInfo; }
            set { _PatInfo = value; }
        }
        public int ConsentRandU
        {
            get { return _ConsentRandU; }
            set { _ConsentRandU = value; }
        }
        public int GovtPhotoUp
        {
            get { return _GovtPhotoUp; }
            set { _GovtPhotoUp = value; }
        }
        public int PrescCardUp
        {
            get { return _PrescCardUp; }
            set { _PrescCardUp = value; }
        }
        public int PrescCardFinder
        {
            get { return _PrescCardFinder; }
            set { _PrescCardFinder = value; }
        }
        public int PrescEligibility
        {
            get { return _PrescEligibility; }
            set { _PrescEligibility = value; }
        }
        public int PreBill
        {
            get { return _PreBill; }
            set { _PreBill = value; }
        }
        public int QuickTransTelemed
        {
            get { return _QuickTransTelemed; }
            set { _QuickTransTelemed = value; }
        }
        public int ApptTelemed
        {
            get { return _ApptTelemed; }
            set { _ApptTelemed = value; }
        }
        public int ApptChaser
        {
            get { return _ApptChaser; }
            set { _ApptChaser = value; }
        }
        public int PatVWaitingRoom
        {
            get { return _PatVWaitingRoom; }
            set { _PatVWaitingRoom = value; }
        }
        public int TeleVisitCons
        {
            get { return _TeleVisitCons; }
            set { _TeleVisitCons = value; }
        }
        public int MedPrescribed
        {
            get { return _MedPrescribed; }
            set { _MedPrescribed = value; }
        }
        public int MedShipped
        {
            get { return _MedShipped; }
            set { _MedShipped = value; }
        }
        /// <summary>
        /// Being virtual lets Entity Framework lazy-loading proxies override the getter; without
        /// proxies or an explicit include, this stays null after a query.
        /// </summary>
        public virtual Patient Patient
        {
            get { return _Patient; }
            set { _Patient = value; }
        }
        /// <summary>
        /// No foreign-key property is declared for this reference, so the mapping infers the key
        /// column by convention.
        /// </summary>
        public virtual Referral Referral
        {
            get { return _Referral; }
            set { _Referral = value; }
        }
        /// <summary>
        /// Entity Framework uses this public parameterless constructor to create instances when it
        /// reads rows.
        /// </summary>
        public ReviewBarPrimaryMD() { }
    }
}
