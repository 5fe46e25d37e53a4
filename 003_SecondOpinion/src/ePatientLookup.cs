/*
 * Entity Framework entity mapped to the epatientlookup table. It stores a patient's OMANGID, name,
 * facility number and birth date, along with creation and update timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [Serializable]
    [Table("epatientlookup")]
    public class ePatientLookup
    {
        //Primary key
        [Key]
        public Int32 ePatientLookupID
        {
            get;
            set;
        }
        
        public string OMANGID   { get; set; }
        public string PatientName { get; set; }
        public string FacilityNumber { get; set; }
        /// <summary>
        /// DOB is non-nullable, so an unset birth date reads DateTime.MinValue.
        /// </summary>
        public DateTime DOB { get; set; }
        public DateTime CreatedDt { get; set; }
        public DateTime UpdatedDt { get; set; }
    }
}
