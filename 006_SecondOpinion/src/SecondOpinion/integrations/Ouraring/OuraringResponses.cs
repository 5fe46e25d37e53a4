/*
 * Holds plain data shapes for Oura ring responses: the token exchange result, a list of daily
 * sleep summaries and a list of daily activity summaries. The nested classes only carry values.
 * Apart from the list setup in the two constructors and one joined heart-rate string, they have no
 * logic. Because the properties carry no attributes, anything that maps data into them by name
 * depends on these exact lower-case, underscore-separated names.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace SecondOpinion.integrations.Ouraring
{
    public class OuraringResponses
    {
        public OuraringResponses() { }
        public class AuthResponse
        {
            public string access_token { get; set; }
            /// <summary>
            /// expires_in is kept as a string, so a caller has to parse it before doing arithmetic
            /// with it.
            /// </summary>
            public string expires_in { get; set; }
            public string refresh_token { get; set; }
            public string token_type { get; set; }
            public string scope { get; set; }
        }

        public class SleepSummaryResponse
        {
            public List<Sleep> sleep { get; set; }
            /// <summary>
            /// A newly constructed instance holds an empty list instead of null, so a caller can
            /// loop over it even when nothing was added.
            /// </summary>
            public SleepSummaryResponse()
            {
                sleep = new List<OuraringResponses.SleepSummaryResponse.Sleep>();
            }

            /// <summary>
            /// Sleep has no constructor, so hr_5min stays null until something assigns it.
            /// </summary>
            public class Sleep
            {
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
                public double hr_lowest { get; set; }
                public double hr_average { get; set; }
                public string period_id { get; set; }
                public List<string> hr_5min { get; set; }
                /// <summary>
                /// Appends each entry followed by a comma and then trims trailing commas. For
                /// example, ["52","50","49"] builds "52,50,49," and returns "52,50,49". An empty
                /// list returns "". TrimEnd also drops trailing empty entries: ["60",""] builds
                /// "60,," and returns "60". If hr_5min is null, the foreach throws a
                /// NullReferenceException.
                /// </summary>
                public string hr_5minCommaDelim { get {
                        string returnVal = "";
                        foreach (string hrEntry in hr_5min)
                        {
                            returnVal = returnVal + hrEntry + ",";
                        }
                        return returnVal.TrimEnd(',');
                    } }
            }
        }

        public class ActivitySummaryResponse
        {
            public List<Activity> activity { get; set; }
            /// <summary>
            /// As with the sleep list, this makes a new instance start with an empty activity list
            /// rather than null.
            /// </summary>
            public ActivitySummaryResponse() {
                activity = new List<OuraringResponses.ActivitySummaryResponse.Activity>();
            }

            /// <summary>
            /// Holds one day's activity summary, keyed by summary_date and bounded by day_start and
            /// day_end. All the counts and scores are whole numbers.
            /// </summary>
            public class Activity
            {
                public DateTime summary_date { get; set; }
                public DateTime day_start { get; set; }
                public DateTime day_end { get; set; }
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
            }
        }
    }
}
