using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace SecondOpinion.forms
{
    /// <summary>
    /// The referral form's urgency levels: the COVID exposure risk levels stored in
    /// Patient.CovidExposureRiskLevel, and the urgency choices of a referral of a site.
    /// </summary>
    public partial class referral_form
    {
        public static Dictionary<int, string> CovidExposureDictUrgencyList = new Dictionary<int, string>()
        {
            {1, "Undetermined"},
            {2, "Not Significant"},
            {3, "Low"},
            {4, "Medium"},
            {5, "High"},
            {6, "Positive"},
            {7, "Prior PCR Positive"}
        };

        /// <summary>
        /// Fills the urgency names by value and the urgency drop-down for a referral of the site:
        /// the COVID exposure risk levels at or under the COVID exposure site, else the four urgencies.
        /// </summary>
        public static void InitUrgencyList(int siteID, ref Dictionary<int, string> urgencyList, ref DropDownList ddlUrgency)
        {
            ISecondOpinionBus bus = SecondOpinionBus.Instance;
            int covidPSite = bus.GetCovidExposurePSite();
            bool covid = covidPSite > -1 && bus.IsDescendantOfSite(siteID, covidPSite);
            var levels = covid ? CovidExposureDictUrgencyList
                : new Dictionary<int, string> { { 1, "1-Low Urgency" }, { 2, "2-Medium Urgency" }, { 3, "3-High Urgency" }, { 4, "4-Very High Urgency" } };
            foreach (var level in levels)
            {
                urgencyList[level.Key] = level.Value;
                ddlUrgency.Items.Add(new ListItem(level.Value, level.Key.ToString()));
            }
        }
    }
}
