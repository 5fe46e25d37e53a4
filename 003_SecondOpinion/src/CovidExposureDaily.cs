/*
 * Entity Framework entity for the covidexposuredaily table. Each row holds one day's symptom and
 * test answers, its creation time, and a link to its Document.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

namespace SecondOpinion
{
    /// <summary>
    /// For daily exposure tracking
    /// </summary>
    [Serializable]
    [Table("covidexposuredaily")]
    public class CovidExposureDaily
    {
        public CovidExposureDaily()
        {

        }

        /// <summary>
        /// Primary key. By EF convention, an int key is generated by the database.
        /// </summary>
        [Key]
        public int CovidExposureDailyID { get; set; }

        public Boolean ExperiencingSymptoms { get; set; }

        public int ReceivedTestResult { get; set; }

        public Boolean TestResultPositive { get; set; }

        public int POCTTestToday { get; set; }

        public Boolean POCTTestResultPositive { get; set; }

        public int HadPCRTestToday { get; set; }

        public DateTime CreatedDt { get; set; }

        /// <summary>
        /// Declared virtual so EF can lazy-load the related Document through a proxy.
        /// </summary>
        public virtual Document Document { get; set; } 
    }
}
