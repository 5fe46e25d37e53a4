/*
 * Entity Framework entity holding one sleep record per row in the "fitbitsleepsummary" table:
 * minutes per sleep stage, wake and restless minutes, start and end times, efficiency, and when
 * the record was fetched. Each record links to a Patient, and the class is marked Serializable so
 * instances can be serialized.
 */
using S3DSEncDec;
using System;
using System.Data.Entity;
using System.Web;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web.ApplicationServices;
using System.Web.Security;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity.Validation;

namespace SecondOpinion
{
    [Serializable]
    [Table("fitbitsleepsummary")]
    public class FitbitSleepSummary
    {
        
        /// <summary>
        /// The Key attribute makes this int the primary key; by Entity Framework convention, a
        /// single int key is generated by the database.
        /// </summary>
        [Key]
        public int FitbitSleepLogID { get; set; }

        public DateTime DateOfSleep { get; set; }

        public int MinutesDeep { get; set; }

        public int MinutesLight { get; set; }

        public int MinutesRem { get; set; }

        public int MinutesWake { get; set; }

        public int MinutesAfterWakeup { get; set; }

        public int MinutesToFallAsleep { get; set; }

        public int TotalMinutesAsleep { get; set; }

        public int TotalMinutesAwake { get; set; } 

        public int TimeInBedMinutes { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public int DurationMinutes { get; set; }

        public string LogId { get; set; }

        public int Efficiency { get; set; }

        public int MinutesRestless { get; set; }

        public DateTime FetchedDateTime { get; set; }

        /// <summary>
        /// Virtual so Entity Framework can lazy-load the related Patient through a proxy; no
        /// foreign key property is declared, so the column is inferred by convention.
        /// </summary>
        public virtual Patient Patient { get; set; }

    }
}
