/*
 * Maps the authcode table: each row ties a code string to one record, named by a type string and
 * an integer id, and stamps when it was created.
 */
namespace SecondOpinion
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Serializable()]
    [Table("authcode")]
    public class AuthCode
    {
		
        public AuthCode() {}

		[Key()]
        public int AuthCodeId { get; set; }
        public string Code { get; set; }
        public string ObjectIdType { get; set; }
        public int ObjectId { get; set; }
        public System.DateTime CreatedDt { get; set; }
    }
}
