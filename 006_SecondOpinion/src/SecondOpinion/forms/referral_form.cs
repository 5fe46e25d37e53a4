using System.Collections.Generic;

namespace SecondOpinion.forms
{
    /// <summary>
    /// The referral form's names of the COVID exposure risk levels stored in Patient.CovidExposureRiskLevel.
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
            {6, "Positive"}
        };
    }
}
