/*
 * Represents a template row mapped to the "template" table. It holds text fields, an alert start
 * and end date, and created and updated timestamps, along with references to two users, a site and
 * a set of specialties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("template")]
    public class Template
    {
        public Template()
        {
            // Starts with an empty set so specialties can be added to a new template without a
            // null check; being a HashSet, adding the same Specialty instance twice keeps one
            // entry.
            this.Specialties = new HashSet<Specialty>();
        }

        [Key]
        public int TemplateID { get; set; }
        public string Name { get; set; }
        public string Body { get; set; }
        public string Type { get; set; }
        public bool propagate { get; set; }
        public string Summary { get; set; }
        public bool isAllSpecialties { get; set; }
        public System.DateTime AlertStartDate { get; set; }
        public System.DateTime AlertEndDate { get; set; }
        public System.DateTime CreatedDt { get; set; }
        public System.DateTime UpdatedDt { get; set; }

        public virtual User Author { get; set; }
        public virtual Site Site { get; set; }
        public virtual ICollection<Specialty> Specialties { get; set; }
        public virtual User User { get; set; }
    }
}
