/*
 * Maps one row of the whistory table. The row is keyed by WHistoryID, tied to a document through
 * DocumentID, and carries the wound-history text fields. The page's delete reads it with
 * SingleOrDefault, so more than one row per document throws there.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace WoundCAREProtocol
{
    [Table("whistory")]
    [Serializable]
    public class WHistory : BaseQAProperties
    {
        [Key]
        public int WHistoryID { get; set; }
        public int DocumentID { get; set; }

        public string Changes { get; set; }
        public string TreatAndResp { get; set; }
        public string CurrentMeds { get; set; }
        public string CurrentMedsDesc { get; set; }
        public string PertinentHistory { get; set; }
        public string PertinentHistoryDesc { get; set; }
        public string ReqOrderChange { get; set; }
    }
}
