/*
 * Maps the fhiruser table: a FHIRPatientID string tied to one User through the virtual User
 * property, with creation and update times.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("fhiruser")]
    public class FHIRUser
    {
        [Key]
        public int FHIRUserID { get; set; }
        public string FHIRPatientID { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }

        public virtual User User { get; set; }
    }
}
