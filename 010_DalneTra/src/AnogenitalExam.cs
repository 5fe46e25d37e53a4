/*
 * Entity for the anogenitalexam table: one row of free-text exam answers, keyed by
 * AnogenitalExamID, linked to a document by DocumentID and extending BaseQAProperties.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DalneTra
{
    [Serializable()]
    [Table("anogenitalexam")]
    public class AnogenitalExam : BaseQAProperties
    {
        [Key]
        public int AnogenitalExamID { get; set; }
        /// <summary>
        /// Plain integer link; nothing here stops two rows from sharing one DocumentID.
        /// </summary>
        public int DocumentID { get; set; }
        public string PresDExam { get; set; }
        public string EPosition { get; set; }
        public string EPositDesc { get; set; }
        public string EMethod { get; set; }
        public string EMethDesc { get; set; }
        public string EEquip { get; set; }
        public string EEquipDesc { get; set; }
    }
}
