/*
 * Entity mapped to the generalnote table with key GeneralNoteID, holding a note's body, summary,
 * lock state, timestamps and its related Document.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Table("generalnote")]
    [Serializable]
    public class GeneralNote
    {
        [Key]
        public int GeneralNoteID { get; set; }

        public string SecondaryID { get; set; }

        public string Body { get; set; }

        public bool Locked { get; set; }

        public int LockedBy { get; set; }

        public DateTime CreatedDt { get; set; }

        public DateTime UpdatedDt { get; set; }

        public string Summary { get; set; }

        /// <summary>
        /// Being virtual lets Entity Framework load the related document on first access when lazy
        /// loading is enabled.
        /// </summary>
        public virtual Document Document { get; set; }
    }
}
