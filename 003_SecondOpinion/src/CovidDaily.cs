/*
 * Entity Framework entity mapped to the coviddaily table. Each row holds one daily COVID-19 form:
 * a set of yes/no answers, the time it was created and a link to its Document. The Serializable
 * attribute lets instances go through .NET serialization.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace SecondOpinion
{
    [Serializable()]
    [Table("coviddaily")]
    public class CovidDaily
    {
        /// <summary>
        /// Key makes CovidDailyID the primary key, and EF by convention treats an int key as
        /// database-generated.
        /// </summary>
        [Key]
        public int CovidDailyID { get; set; }
        public bool CoughNewOrWorse { get; set; }
        public bool Diarrhea { get; set; }
        public bool Fever { get; set; }
        public bool Headache { get; set; }
        public bool NauseaOrVomiting { get; set; }
        public bool NewFatigue { get; set; }
        public bool NewMusclePain { get; set; }
        public bool RunnyNose { get; set; }
        public bool SelfIsolating { get; set; }
        public bool ShortBreath { get; set; }
        public bool SoreThroat { get; set; }
        public bool TastOrSmellLost { get; set; }
        public bool FeverishChills { get; set; }
        public bool IrritabilityConfusion { get; set; }
        public bool AWKFullyDisclose { get; set; }
        public bool AWKOffense { get; set; }
        public bool AWKSecureDatabase { get; set; }
        public bool UseOfFeverReducingMeds { get; set; }
        public DateTime CreatedDt { get; set; }
        /// <summary>
        /// This property is virtual so EF can lazy-load the related Document through a proxy when
        /// it is first accessed.
        /// </summary>
        public virtual Document Document { get; set; }
    }
}
