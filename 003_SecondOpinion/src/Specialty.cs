/*
 * Maps a specialty to the specialty table and links it to its doctors, its templates, and other
 * Specialty rows above and below it.
 */
namespace SecondOpinion
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel.DataAnnotations;
   using System.ComponentModel.DataAnnotations.Schema;

   [Serializable]
   [Table("specialty")]
   public class Specialty
   {
      /// <summary>
      /// The collections start empty so related items can be added to a new specialty before it is
      /// saved, instead of hitting null.
      /// </summary>
      public Specialty()
      {
         Doctors = new HashSet<Doctor>();
         ChildSpecialties = new HashSet<Specialty>();
         Templates = new HashSet<Template>();
      }

      [Key]
      public int SpecialtyID { get; set; }

      public string Name { get; set; }
      public DateTime CreatedDt { get; set; }
      public DateTime UpdatedDt { get; set; }
      public string Variation { get; set; }

      /// <summary>
      /// Marked virtual so Entity Framework can load the parent on first access; it is null when no
      /// parent is linked.
      /// </summary>
      public virtual Specialty ParentSpecialty { get; set; }

      public virtual ICollection<Doctor> Doctors { get; set; }
      public virtual ICollection<Specialty> ChildSpecialties { get; set; }
      public virtual ICollection<Template> Templates { get; set; }
   }
}
