/*
 * Maps one row of the contact table: a person's names, email, description and created/updated
 * timestamps, plus the phone numbers that belong to that contact.
 */
namespace SecondOpinion
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Serializable]
    [Table("contact")]
    public partial class Contact
    {
        public Contact()
        {
            // Starting with an empty set lets a new contact take phone numbers at once, without a
            // null check.
            this.PhoneNumbers = new HashSet<PhoneNumber>();
        }
    
        [Key]
        public int ContactID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Description { get; set; }
        public System.DateTime CreatedDt { get; set; }
        public System.DateTime UpdatedDt { get; set; }
    	
        public virtual ICollection<PhoneNumber> PhoneNumbers { get; set; }
    }
}
