/*
 * Entity Framework entity mapped to table fitbitactivitysummary, one row per summary:
 * activity-level minutes, steps, resting heart rate, calories, heart-rate-zone minutes and
 * calories, and distances. It links to a Patient and holds a collection of FitbitActivity rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace SecondOpinion
{
    [Serializable]
    [Table("fitbitactivitysummary")]
    public class FitbitActivitySummary
    {
        /// <summary>
        /// Starts Activities as an empty set so callers can add to it on a new instance without a
        /// null check.
        /// </summary>
        public FitbitActivitySummary()
        {
            this.Activities = new HashSet<FitbitActivity>();
        }

        /// <summary>
        /// Int key, which Entity Framework treats as a database-generated identity by convention.
        /// </summary>
        [Key]
        public int FitbitActivitySummaryID { get; set; }
        public int MinutesVeryActive { get; set; }
        public int MinutesSedentary { get; set; }
        public int MinutesLightlyActive { get; set; }
        public int MinutesFairlyActive { get; set; }

        public DateTime Date { get; set; }

        public int TotalSteps { get; set; }

        public int RestingHeartRate { get; set; }

        public int MarginalCalories { get; set; }
        public int ActivityCalories { get; set; }
        public int CaloriesOut { get; set; }
        public int CaloriesBMR { get; set; }

        /// <summary>
        /// Virtual navigation properties let Entity Framework lazy-load Patient and Activities
        /// through proxies when proxy creation is enabled.
        /// </summary>
        public virtual Patient Patient { get; set; }

        public virtual ICollection<FitbitActivity> Activities { get; set; }

        public int MinutesHRZoneOutOfRange { get; set; }

        public double CaloriesOutHRZoneOutOfRange { get; set; }
        public int MinutesHRZoneFatBurn { get; set; }
        public double CaloriesOutHRZoneFatBurn { get; set; }
        public int MinutesHRZoneCardio { get; set; }
        public double CaloriesOutHRZoneCardio { get; set; }

        public int MinutesHRZonePeak { get; set; }

        public double CaloriesOutHRZonePeak { get; set; }

        public double TotalDistance { get; set; }

        public double TrackerDistance { get; set; }
        public double LoggedActivitiesDistance { get; set; }
        public double VeryActiveDistance { get; set; }
        public double ModeratelyActiveDistance { get; set; }
        public double LightlyActiveDistance { get; set; }
        public double SedentaryActiveDistance { get; set; }

        /// <summary>
        /// Kept apart from Date; both are non-nullable, so an unset value stays DateTime.MinValue.
        /// </summary>
        public DateTime FetchedDateTime { get; set; }
    }
}
