/*
 * Entity mapped to the dischargeinfoalternative table, tying discharge text to a DocumentID and
 * inheriting BaseQAProperties fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace WoundCAREProtocol
{
    [Serializable]
    [Table("dischargeinfoalternative")]

    public class DischargeInfoAlternative : BaseQAProperties
    {

        [Key]
        public int DischargeInfoAlternativeID { get; set; }
        public int DocumentID { get; set; }
        public string DiscInfo { get; set; }

    }
}
