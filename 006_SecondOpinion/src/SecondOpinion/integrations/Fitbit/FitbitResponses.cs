/*
 * Plain data classes that mirror the JSON bodies of three Fitbit web API calls: the OAuth token
 * exchange, a sleep log query and a daily activity summary. Nothing here calls the API; other code
 * deserializes responses into these shapes. Property names keep the lowercase and snake_case
 * spelling of the JSON keys, so renaming one changes which key a name-matching serializer binds
 * to. Only the activity response sets defaults; the others start with null references.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace SecondOpinion.integrations.Fitbit
{
    public class FitbitResponses
    {
        public class AuthResponse
        {
            public string access_token { get; set; }
            /// <summary>
            /// Held as text rather than a number, so callers must parse it before computing an
            /// expiry time.
            /// </summary>
            public string expires_in { get; set; }
            public string refresh_token { get; set; }
            public string token_type { get; set; }
            public string user_id { get; set; }
            public string scope { get; set; }
        }

        public class SleepSummaryResponse
        {
            /// <summary>
            /// Nothing in this class is initialised, so this list, each levels object and each
            /// stage below stay null unless the JSON supplies them.
            /// </summary>
            public List<Sleep> sleep { get; set; }

            public class Sleep
            {
                public int efficiency { get; set; }
                public DateTime dateOfSleep { get; set; }
                public DateTime startTime { get; set; }
                public DateTime endTime { get; set; }
                public int timeInBed { get; set; }
                /// <summary>
                /// Kept as a string, like the activity logId, so it is compared as text and never
                /// used in arithmetic.
                /// </summary>
                public string logId { get; set; }
                public int minutesAfterWakeup { get; set; }
                public int minutesAsleep { get; set; }
                public int minutesAwake { get; set; }
                public int minutesToFallAsleep { get; set; }
                public int duration { get; set; }
                public Level levels { get; set; }

                public class Level
                {
                    public Summary summary { get; set; }

                    public class Summary
                    {
                        public SummaryData deep { get; set; }
                        public SummaryData light { get; set; }
                        public SummaryData rem { get; set; }
                        public SummaryData wake { get; set; }
                        /// <summary>
                        /// Callers should check each stage for null before reading its minutes.
                        /// </summary>
                        public SummaryData restless { get; set; }

                        public class SummaryData
                        {
                            public int minutes { get; set; }
                        }
                    }
                }
            }
        }

        public class ActivitySummaryResponse
        {
            /// <summary>
            /// Creates empty lists and a non-null summary up front, so a new instance never starts
            /// with null collections. A deserializer that leaves absent keys untouched keeps these
            /// defaults; one that writes an explicit null replaces them.
            /// </summary>
            public ActivitySummaryResponse()
            {
                activities = new List<Activity>();
                summary = new Summary();
                summary.heartRateZones = new List<Summary.HeartRateZone>();
                summary.distances = new List<Summary.Distance>();
            }

            public List<Activity> activities { get; set; }
            public Summary summary { get; set; }

            public class Activity
            {
                public int activityId { get; set; }
                public int activityParentId { get; set; }
                public string activityParentName { get; set; }
                public int calories { get; set; }
                public string description { get; set; }
                public int duration { get; set; }
                public string logId { get; set; }
                public string name { get; set; }
                public DateTime startDate { get; set; }
                public DateTime startTime { get; set; }
                public int steps { get; set; }
            }

            public class Summary
            {
                public int veryActiveMinutes { get; set; }
                public int steps { get; set; }
                public int sedentaryMinutes { get; set; }
                public int restingHeartRate { get; set; }
                public int lightlyActiveMinutes { get; set; }
                public int fairlyActiveMinutes { get; set; }
                public int marginalCalories { get; set; }
                public int caloriesOut { get; set; }
                public int caloriesBMR { get; set; }
                public int activityCalories { get; set; }
                public DateTime date { get; set; }
                /// <summary>
                /// Filled by the constructor, so code that loops over the zones needs no null check
                /// unless deserialization overwrote the list.
                /// </summary>
                public List<HeartRateZone> heartRateZones { get; set; }
                public List<Distance> distances { get; set; }

                public class HeartRateZone
                {
                    /// <summary>
                    /// A double here, unlike the whole-number caloriesOut on Summary, so summing
                    /// zones yields a fractional total that needs rounding before it is compared
                    /// with that field.
                    /// </summary>
                    public double caloriesOut { get; set; }
                    public string name { get; set; }
                    public int minutes { get; set; }
                }

                public class Distance
                {
                    public string activity { get; set; }
                    public double distance { get; set; }
                }
            }
        }
    }
}
