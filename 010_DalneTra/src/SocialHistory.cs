/*
 * Entity Framework entity mapped to the socialhistory table, holding two text columns linked to a
 * document through DocumentID, plus BaseQAProperties members.
 */
using System;

using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DalneTra
{
    [Serializable]
    [Table("socialhistory")]
    public class SocialHistory : BaseQAProperties
    {
        [Key]
        public int SocialHistoryID { get; set; }
        public int DocumentID { get; set; }

        public string RespAddr { get; set; }

        public string LAPLAH { get; set; }
    }
}
