/*
 * Entity mapped to the ouraringactivitysummary table that holds one day's activity summary:
 * calories, steps, counts for the rest, inactive, low, medium and high levels, inactivity alerts,
 * MET-minute figures and score components. Each row also records when it was fetched and which
 * patient it belongs to.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
namespace SecondOpinion
{
    [Table("ouraringactivitysummary")]
    [Serializable]
    public class OuraringActivitySummary
    {
        [Key]
        public int OuraringActivitySummaryID { get; set; }
        public DateTime summary_date { get; set; }
        public DateTime day_start { get; set; }
        public DateTime day_end { get; set; }
        /// <summary>
        /// Every metric is a non-nullable int, so a missing reading can only be stored as 0 or some
        /// other number.
        /// </summary>
        public int cal_active { get; set; }
        public int cal_total { get; set; }
        public int steps { get; set; }
        public int non_wear { get; set; }
        public int rest { get; set; }
        public int inactive { get; set; }
        public int low { get; set; }
        public int medium { get; set; }
        public int high { get; set; }
        public int inactivity_alerts { get; set; }
        public int met_min_inactive { get; set; }
        public int met_min_low { get; set; }
        public int met_min_medium { get; set; }
        public int met_min_high { get; set; }
        public int score { get; set; }
        public int score_meet_daily_targets { get; set; }
        public int score_move_every_hour { get; set; }
        public int score_recovery_time { get; set; }
        public int score_stay_active { get; set; }
        public int score_training_frequency { get; set; }
        public int score_training_volume { get; set; }
        public int total { get; set; }
        public DateTime FetchedDateTime { get; set; }
        /// <summary>
        /// The property is virtual, so Entity Framework can load it lazily. No patient ID property
        /// is declared, so the link to a patient exists only through this navigation.
        /// </summary>
        public virtual Patient Patient { get; set; }
    }
}
