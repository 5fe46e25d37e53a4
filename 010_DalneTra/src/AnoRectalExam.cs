/*
 * Maps one row of the anorectalexam table to an entity holding a key, the DocumentID of its
 * document, and paired string fields in which each value (such as Anus) has a matching Desc text.
 * It inherits BaseQAProperties and is marked Serializable.
 */
namespace DalneTra
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Newtonsoft.Json;

    
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    [Serializable]
    [Table("anorectalexam")]
    public class AnoRectalExam : BaseQAProperties
    {
        public AnoRectalExam()
        {
        }

        /// <summary>
        /// Marked as the primary key, so Entity Framework maps this property to the table's key
        /// column.
        /// </summary>
        [Key]
        public int AnoRectalExamID { get; set; }
        public int DocumentID { get; set; }
        public string Buttocks { get; set; }
        public string ButtDesc { get; set; }
        public string Anus { get; set; }
        public string AnusDesc { get; set; }
        public string PSkin { get; set; }
        public string PSkinDesc { get; set; }
        public string AVerge { get; set; }
        public string AVergeDesc { get; set; }
        public string AnalDi { get; set; }
        public string AnalDiDesc { get; set; }
    }
}
