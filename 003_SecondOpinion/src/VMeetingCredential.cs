/*
 * Maps one row of the vmeetingcredential table, tying a credential string and its numeric type to
 * a User and a Site.
 */
namespace SecondOpinion
{
   using System;
   using System.ComponentModel.DataAnnotations;
   using System.ComponentModel.DataAnnotations.Schema;

   [Serializable]
   [Table("vmeetingcredential")]
   public class VMeetingCredential
   {
      public VMeetingCredential()
      {
      }

      [Key]
      public int VMeetingCredentialID { get; set; }

      public int CredentialType { get; set; }
      public string Credentials { get; set; }

      /// <summary>
      /// Both links are virtual so Entity Framework can load them on first access.
      /// </summary>
      public virtual User User { get; set; }

      public virtual Site Site { get; set; }
   }
}
