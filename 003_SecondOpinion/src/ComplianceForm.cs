/*
 * Entity Framework model of one row in the complianceform table, tying a user and a document type
 * to a set of transactions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace SecondOpinion
{
    [Serializable]
    [Table("complianceform")]
    public class ComplianceForm
    {
        public ComplianceForm()
        {
            // Starts the transaction set empty, so adding to a newly built form needs no null
            // check.
            this.Transactions = new HashSet<ComplianceFormTransaction>();
        }

        [Key]
        public int ComplianceID { get; set; }
        public bool IsActive { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime LastNotificationSent { get; set; }

        public virtual User User { get; set; }
        public virtual DocumentType DocumentType { get; set; }
        
        public virtual ICollection<ComplianceFormTransaction> Transactions { get; set; }
    }
}
