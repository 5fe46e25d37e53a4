/*
 * Maps one row of the maidclinicalnote table to a clinical note with its type, text, summary and
 * lock flag, plus a navigation property to a Document.
 */
namespace SecondOpinion
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    
    [Serializable]
    [Table("maidclinicalnote")]
    public class MAIDClinicalNote
    {
        [Key]
        public int MAIDClinicalNoteID { get; set; }
        public string NoteType { get; set; }
        public string ClinicalNote { get; set; }
        public string Summary { get; set; }
        public bool Locked { get; set; }
        public int LockedBy { get; set; }

        public virtual Document Document { get; set; }
    }
}
