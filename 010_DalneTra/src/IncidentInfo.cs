/*
 * Entity Framework entity mapped to the incidentinfo table. It holds one incident record linked to
 * a document through DocumentID, plus whatever members BaseQAProperties adds.
 */
using System;

using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace DalneTra
{
    [Serializable]
    [Table("incidentinfo")]
    public class IncidentInfo : BaseQAProperties
    {
        /// <summary>
        /// Primary key of the incidentinfo row; DocumentID below is a plain column with no key
        /// attribute.
        /// </summary>
        [Key]
        public int IncidentInfoID { get; set; }
        public int DocumentID { get; set; }
        public string SrcInfo { get; set; }
        public string IntUsed { get; set; }
        public string IntName { get; set; }
        public string IntLang { get; set; }
        public string PerpName { get; set; }
        public string PerpRel { get; set; }
        public string PerpAge { get; set; }
        public string Incident { get; set; }
    }
}
