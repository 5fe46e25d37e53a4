/*
 * Entity mapped to the token table that stores a string token for a user, along with creation and
 * update times; TokenId is the key.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace SecondOpinion
{
    [Serializable]
    [Table("token")]
    public class Token
    {
        [Key]
        public int TokenId { get; set; }
        public string myToken { get; set; }
        public int UserId { get; set; }

        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }

    }
}
