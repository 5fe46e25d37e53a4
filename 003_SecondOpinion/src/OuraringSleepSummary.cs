/*
 * Entity Framework entity mapped to the ouraringsleepsummary table, with one row per stored sleep
 * summary linked to a Patient. By default each property name, including the snake_case ones,
 * becomes the column name, so renaming a property changes the mapped column and needs a migration.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace SecondOpinion
{
    [System.Serializable]
    [Table("ouraringsleepsummary")]
    public class OuraringSleepSummary
    {
        public OuraringSleepSummary()
        {
        }

        [Key]
        public int OuraringSleepLogID { get; set; }
        public DateTime summary_date { get; set; }
        public DateTime bedtime_start { get; set; }
        public DateTime bedtime_end { get; set; }
        public int duration { get; set; }
        public int total { get; set; }
        public int awake { get; set; }
        public int rem { get; set; }
        public int deep { get; set; }
        public int light { get; set; }
        public int efficiency { get; set; }
        public int restless { get; set; }
        public int onset_latency { get; set; }
        public int score { get; set; }
        public int score_alignment { get; set; }
        public int score_deep { get; set; }
        public int score_disturbances { get; set; }
        public int score_efficiency { get; set; }
        public int score_latency { get; set; }
        public int score_rem { get; set; }
        public int score_total { get; set; }
        public Double hr_lowest { get; set; }
        public Double hr_average { get; set; }
        public DateTime FetchedDateTime { get; set; }
        /// <summary>
        /// Maps to the period_id column, which the migration adds as non-nullable, so a null value
        /// here fails when saved.
        /// </summary>
        public String period_id { get; set; }
        public String hr_5min { get; set; }
        /// <summary>
        /// Virtual so that EF can lazy-load the owning Patient when proxies are enabled.
        /// </summary>
        public virtual Patient Patient { get; set; }
    }
}
