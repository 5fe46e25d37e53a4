/*
 * Entity Framework entity mapped to the covidexposuretopatient table. It holds one set of exposure
 * answers: mask and protective-equipment flags, vaccine count and type, positive-test details, a
 * creation time and the related Document.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [System.Serializable]
    [Table("covidexposuretopatient")]
    public class CovidExposureToPatient
    {
        public CovidExposureToPatient()
        {
        }
        /// <summary>
        /// Marked as the primary key, and EF's convention makes a single int key store-generated.
        /// </summary>
        [Key]
        public int CovidExposureToPatientID { get; set; }

        public bool PatientWearingMask { get; set; }
        public bool Spend15MinsWithPatient { get; set; }
        public bool WearingMaskAtAllTimes { get; set; }
        public bool WearingN95 { get; set; }
        public bool AGMP { get; set; }
        public bool WearingEyeProtection { get; set; }
        public bool WearingGown { get; set; }
        public bool WearingGloves { get; set; }
        public int VaccineCount { get; set; }
        public bool IsJJVaccine { get; set; }
        /// <summary>
        /// Dates are kept as strings, so no date format is checked here.
        /// </summary>
        public string LastVaccinateDate { get; set; }
        public int Within6Feet { get; set; }
        public int TestedPositiveWithin90Days { get; set; }
        public string TestedPositiveWithin90DaysDate { get; set; }
        public DateTime CreatedDt { get; set; }
        public virtual Document Document { get; set; }
    }
}
