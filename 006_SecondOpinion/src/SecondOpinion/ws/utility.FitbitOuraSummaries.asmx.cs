/*
 * Defines flattened data shapes that the partial utility web service can hand to callers: copies
 * of Fitbit daily activity summaries and of Oura ring sleep and activity summaries, plus request
 * and response shapes for SafeCare form lookups by site and provider. Each summary class has a
 * constructor that takes a data-model entity and copies its values field by field. While copying,
 * it turns DateTime values into preformatted strings and rounds some double values. The sleep
 * class also works out five whole-number percentages from its minute counts. The request and
 * response classes have no logic and only carry values.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Script.Services;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using LanraZo.Util;
using System.Drawing.Imaging;
using myLFLib;
using System.Net.Http;
using System.Web.Http;
using LanraZo.Web;
using System.Security.Policy;
using DravoFen;
using System.Net.Mail;
using System.Web.Http.Results;
using System.Web.Http.Description;

using SecondOpinion.DataModel;
using SecondOpinion.Bus;
using SecondOpinion.Dal;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        public partial class FitbitActivitySummarySubSet
        {
            public int MinutesSedentary { get; set; }
            public int MinutesLightlyActive { get; set; }
            public int MinutesFairlyActive { get; set; }

            public int TotalSteps { get; set; }

            public int RestingHeartRate { get; set; }

            public int MarginalCalories { get; set; }
            public int ActivityCalories { get; set; }
            public int CaloriesOut { get; set; }
            public int CaloriesBMR { get; set; } // BasalMetabolicRate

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
            /// An explicit parameterless constructor is needed because declaring the copying
            /// constructor removes the implicit one. XmlSerializer, which ASMX services use, needs
            /// a public parameterless constructor to create the object.
            /// </summary>
            public FitbitActivitySummarySubSet()
            {

            }
            /// <summary>
            /// Copies one entity into this flat shape. x must not be null, or the first member
            /// access throws a NullReferenceException.
            /// </summary>
            public FitbitActivitySummarySubSet(FitbitActivitySummary x)
            {
                this.FitbitActivitySummaryID = x.FitbitActivitySummaryID;
                // In a custom format string, "/" becomes the current culture's date separator. So
                // the text is month, day and four-digit year, but the separator can differ by
                // server culture.
                this.Date = x.Date.ToString("MM/dd/yyyy");

                this.MinutesVeryActive = x.MinutesVeryActive;
                this.MinutesSedentary = x.MinutesSedentary;
                this.MinutesLightlyActive = x.MinutesLightlyActive;
                this.MinutesFairlyActive = x.MinutesFairlyActive;

                this.TotalSteps = x.TotalSteps;

                this.RestingHeartRate = x.RestingHeartRate;

                this.MarginalCalories = x.MarginalCalories;
                this.ActivityCalories = x.ActivityCalories;
                this.CaloriesOut = x.CaloriesOut;
                this.CaloriesBMR = x.CaloriesBMR;

                this.MinutesHRZoneOutOfRange = x.MinutesHRZoneOutOfRange;
                // Math.Round with only a digit count uses round-half-to-even, not away-from-zero.
                // Only the four heart-rate-zone calorie values and the logged-activities distance
                // are rounded here; the other doubles are copied unchanged.
                this.CaloriesOutHRZoneOutOfRange = Math.Round(x.CaloriesOutHRZoneOutOfRange, 2);
                this.MinutesHRZoneFatBurn = x.MinutesHRZoneFatBurn;
                this.CaloriesOutHRZoneFatBurn = Math.Round(x.CaloriesOutHRZoneFatBurn, 2);
                this.MinutesHRZoneCardio = x.MinutesHRZoneCardio;
                this.CaloriesOutHRZoneCardio = Math.Round(x.CaloriesOutHRZoneCardio, 2);
                this.MinutesHRZonePeak = x.MinutesHRZonePeak;
                this.CaloriesOutHRZonePeak = Math.Round(x.CaloriesOutHRZonePeak, 2);

                this.TotalDistance = x.TotalDistance;
                this.TrackerDistance = x.TrackerDistance;
                this.LoggedActivitiesDistance = Math.Round(x.LoggedActivitiesDistance, 2);
                this.VeryActiveDistance = x.VeryActiveDistance;
                this.ModeratelyActiveDistance = x.ModeratelyActiveDistance;
                this.LightlyActiveDistance = x.LightlyActiveDistance;
                this.SedentaryActiveDistance = x.SedentaryActiveDistance;
            }
        }
        /// <summary>
        /// Sleep summary copy. Besides the copied fields, it holds five derived percentages
        /// computed once in the copying constructor from duration, total, awake, rem, light and
        /// deep.
        /// </summary>
        public class OuraringSleepSummarySubSet
        {
            public int OuraringSleepLogID { get; set; }

            public string summary_date { get; set; }
            public string bedtime_start { get; set; }
            public string bedtime_end { get; set; }
            /// <summary>
            /// duration is the denominator for the awake and total-asleep percentages. total is the
            /// denominator for the rem, light and deep percentages.
            /// </summary>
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

            public double hr_lowest { get; set; }
            public double hr_average { get; set; }

            /// <summary>
            /// These are whole numbers rounded half away from zero. Nothing keeps them within 0 to
            /// 100 if the source counts are inconsistent.
            /// </summary>
            public int PercentAwakeOfMinutesDuration { get; set; }
            public int PercentTAsleepOfMinutesDuration { get; set; }
            public int PercentRemOfTotalAsleep { get; set; }
            public int PercentLightOfTotalAsleep { get; set; }
            public int PercentDeepOfTotalAsleep { get; set; }

            public DateTime FetchedDateTime { get; set; }

            public OuraringSleepSummarySubSet()
            {

            }
            public OuraringSleepSummarySubSet(OuraringSleepSummary x)
            {
                this.OuraringSleepLogID = x.OuraringSleepLogID;

                this.summary_date = x.summary_date.ToString("MM/dd/yyyy");
                // "hh" is a two-digit 12-hour clock and "tt" is the AM/PM designator. Without the
                // designator, morning and evening times would read the same.
                this.bedtime_start = x.bedtime_start.ToString("MM/dd/yyyy hh:mm tt");
                this.bedtime_end = x.bedtime_end.ToString("MM/dd/yyyy hh:mm tt");
                this.duration= x.duration;
                this.total = x.total;
                this.awake = x.awake;
                this.rem = x.rem;
                this.deep = x.deep;
                this.light = x.light;
                this.efficiency = x.efficiency;
                this.restless = x.restless;
                this.onset_latency = x.onset_latency;
                this.score = x.score;
                this.score_alignment = x.score_alignment;
                this.score_deep = x.score_deep;
                this.score_disturbances = x.score_disturbances;
                this.score_efficiency = x.score_efficiency;
                this.score_latency = x.score_latency;
                this.score_rem = x.score_rem;
                this.score_total = x.score_total;

                this.hr_lowest = x.hr_lowest;
                this.hr_average = x.hr_average;
                // Converting to double before dividing avoids integer division, which would turn
                // most fractions into 0. For example, awake 30 and duration 480 give 6.25. If
                // duration is 0, the result is NaN or infinity, whose text int.Parse rejects, so
                // the constructor throws a FormatException.
                double percent_awake_of_minutes_in_bed = double.Parse(this.awake.ToString()) / double.Parse(this.duration.ToString()) * 100.0;
                // Rounding goes through text. The rounded double prints as a whole number such as
                // "6", and int.Parse reads that back. A half lands away from zero, so 12.5 becomes
                // 13.
                PercentAwakeOfMinutesDuration = int.Parse(Math.Round(percent_awake_of_minutes_in_bed, MidpointRounding.AwayFromZero).ToString());
                double percent_of_total_asleep_of_minutes_lying = double.Parse(this.total.ToString()) / double.Parse(this.duration.ToString()) * 100.0;
                PercentTAsleepOfMinutesDuration = int.Parse(Math.Round(percent_of_total_asleep_of_minutes_lying, MidpointRounding.AwayFromZero).ToString());
                // The rem, light and deep shares are each rounded on their own, so they need not
                // add to 100. For example, 90, 240 and 90 minutes of a 420-minute total give 21,
                // 57 and 21, a sum of 99. A total of 0 makes all three divisions fail in the same
                // way as a zero duration.
                double percent_rem_of_total_asleep = double.Parse(this.rem.ToString()) / double.Parse(this.total.ToString()) * 100.0;
                PercentRemOfTotalAsleep = int.Parse(Math.Round(percent_rem_of_total_asleep, MidpointRounding.AwayFromZero).ToString());
                double percent_light_of_total_asleep = double.Parse(this.light.ToString()) / double.Parse(this.total.ToString()) * 100.0;
                PercentLightOfTotalAsleep = int.Parse(Math.Round(percent_light_of_total_asleep, MidpointRounding.AwayFromZero).ToString());
                double percent_deep_of_total_asleep = double.Parse(this.deep.ToString()) / double.Parse(this.total.ToString()) * 100.0;
                PercentDeepOfTotalAsleep = int.Parse(Math.Round(percent_deep_of_total_asleep, MidpointRounding.AwayFromZero).ToString());

            }
        }
        /// <summary>
        /// Oura activity summary copy. Unlike the sleep class, it derives no values; it only copies
        /// the entity and formats its three dates.
        /// </summary>
        public class OuraringActivitySummarySubSet
        {
            public int OuraringActivitySummaryID { get; set; }

            public string summary_date { get; set; }
            public string day_start { get; set; }
            public string day_end { get; set; }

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

            public OuraringActivitySummarySubSet()
            {

            }
            public OuraringActivitySummarySubSet(OuraringActivitySummary x)
            {
                this.OuraringActivitySummaryID = x.OuraringActivitySummaryID;

                this.summary_date = x.summary_date.ToString("MM/dd/yyyy");
                // day_start and day_end use the same 12-hour format with AM/PM as the sleep
                // bedtimes, while summary_date keeps only the date.
                this.day_start = x.day_start.ToString("MM/dd/yyyy hh:mm tt");
                this.day_end = x.day_end.ToString("MM/dd/yyyy hh:mm tt");

                this.cal_active = x.cal_active;
                this.cal_total = x.cal_total;
                this.steps = x.steps;

                this.non_wear = x.non_wear;
                this.rest = x.rest;
                this.inactive = x.inactive;
                this.low = x.low;
                this.medium = x.medium;
                this.high = x.high;
                this.inactivity_alerts = x.inactivity_alerts;

                this.met_min_inactive = x.met_min_inactive;
                this.met_min_low = x.met_min_low;
                this.met_min_medium = x.met_min_medium;
                this.met_min_high = x.met_min_high;

                this.score = x.score;
                this.score_meet_daily_targets = x.score_meet_daily_targets;
                this.score_move_every_hour = x.score_move_every_hour;
                this.score_recovery_time = x.score_recovery_time;
                this.score_stay_active = x.score_stay_active;
                this.score_training_frequency = x.score_training_frequency;
                this.score_training_volume = x.score_training_volume;
                this.total = x.total;
            }
        }

        /// <summary>
        /// Request carrying only the site whose providers are wanted.
        /// </summary>
        public class SafeCareFormProvidersOfSiteRequestClass
        {
            public int SiteId { get; set; }
        }
        /// <summary>
        /// One row of the provider list, pairing the numeric user id with a display name.
        /// </summary>
        public class SafeCareFormProvidersOfSiteResponseClass
        {
            public int ProviderUserID { get; set; }
            public string ProviderName { get; set; }
        }

        /// <summary>
        /// Lookup request for one provider at one site. The date bounds and IANA arrive as plain
        /// strings, and this class does not parse or check them.
        /// </summary>
        public class SafeCareFormsOfProviderOnSiteRequestClass
        {
            public int SiteId { get; set; }
            public int ProviderUserID { get; set; }
            public string DateStringRangeStart { get; set; }
            public string DateStringRangeEnd { get; set; }
            public string IANA { get; set; }
        }
        public partial class SafeCareFormsOfProviderOnSiteResponseClass
        {
            public string Summary { get; set; }
            public string Patient { get; set; }
            public string SiteName { get; set; }
            public string CreatedDt { get; set; }
            public string Ready { get; set; }
            public string ReadyString { get; set; }
            public string Complete { get; set; }
            public string CompleteString { get; set; }
        }
    }
}
