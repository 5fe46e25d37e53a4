/*
 * Entity Framework entity mapping one email address to a row of the email table, with a
 * database-generated ID and created and updated timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace SecondOpinion
{
    [Serializable]
    [Table("email")]
    public class Email
    {
        [Key]
        public int EmailID { get; set; }

        public string EmailAddress { get; set; }

        public System.DateTime CreatedDt { get; set; }

        public System.DateTime UpdatedDt { get; set; }
    }
}
