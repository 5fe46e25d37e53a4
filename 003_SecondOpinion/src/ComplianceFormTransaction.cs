/*
 * Entity Framework maps each row of the complianceformtransaction table to this class, keyed by
 * ComplianceFormTransactionID; each row refers to one ComplianceForm and to two separate User
 * records, User and Author.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable()]
    [Table("complianceformtransaction")]
    public class ComplianceFormTransaction
    {
        [Key]
        public int ComplianceFormTransactionID { get; set; }
        public string Action { get; set; }
        public string AccessToPatient { get; set; }
        public DateTime Date { get; set; }
        public DateTime UserExpirationDate { get; set; }

        public virtual User User { get; set; }
        public virtual User Author { get; set; }
        public virtual ComplianceForm ComplianceForm { get; set; }
    }
}
