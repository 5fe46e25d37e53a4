/*
 * Entity for one row of the "consent" table. It holds a consent form's title and body, signature
 * data with image dimensions, the person's name, gender, guardian and examiner, one address, two
 * phone entries, a language and three timestamps. It also links to a related Document.
 * [Serializable] lets instances be binary-serialized.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("consent")]
    public class Consent
    {
        /// <summary>
        /// An int [Key] is treated by Entity Framework as a database-generated identity by default.
        /// </summary>
        [Key]
        public int ConsentID { get; set; }
        public String ConsentTitle { get; set; }
        public String Body { get; set; }
        public String TopazSig { get; set; }
        public String TopazSigImgWidth { get; set; }
        public String TopazSigImgHeight { get; set; }
        /// <summary>
        /// Only this property and the two name properties carry a 50-character limit; the other
        /// strings have no declared length.
        /// </summary>
        [MaxLength(50)]
        public String VisibleID { get; set; }
        [MaxLength(50)]
        public String FirstName { get; set; }
        [MaxLength(50)]
        public String LastName { get; set; }
        public String Gender { get; set; }
        public String GuardianName { get; set; }
        public String GuardianRelationship { get; set; }
        public String Examiner { get; set; }
        public String Street1 { get; set; }
        public String Street2 { get; set; }
        public String City { get; set; }
        public String State { get; set; }
        public String PostalCode { get; set; }
        public String Country { get; set; }
        public String AddressType { get; set; }
        public String P1Number { get; set; }
        public String P1PhoneNumberType { get; set; }
        public String P1Domain { get; set; }
        public String P2Number { get; set; }
        public String P2PhoneNumberType { get; set; }
        public String P2Domain { get; set; }
        public String HardCopyLanguage { get; set; }
        /// <summary>
        /// This is a non-nullable DateTime, so an unset value is stored as DateTime.MinValue rather
        /// than NULL.
        /// </summary>
        public DateTime DateOfBirth { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }
        /// <summary>
        /// Being virtual lets Entity Framework proxies load the Document lazily.
        /// </summary>
        public virtual Document Document { get; set; }
    }
}
