using System;
using SecondOpinion.integrations.WHOGoData;

namespace SecondOpinion.services
{
    /// <summary>
    /// Helpers the COVID daily services share.
    /// </summary>
    public class CovidDaily_Midnight
    {
        /// <summary>
        /// Both follow-up dates are set (a default DateTime has year 1, so a year of 10 or less
        /// counts as unset).
        /// </summary>
        public static bool isCovidFollowupDatesValid(Patient patient)
        {
            return patient.CovidDailyFollowupStart.Year > 10 && patient.CovidDailyFollowupEnd.Year > 10;
        }

        /// <summary>
        /// Records today's follow-up of the contact as missed in WHO Go.Data.
        /// </summary>
        public static void SaveToGoData(string visibleID)
        {
            var fups = new WHOGDRequests.FollowUpRequest();
            fups.date = DateTime.UtcNow.ToString("o");
            fups.statusId = WHOGDRequests.FollowUpRequest.Status.Missed.Value;
            fups.targeted = true;
            API.SaveFollowUpQuestionnaire(visibleID, fups);
        }
    }
}
