using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

namespace SecondOpinion.Dashboard
{
    /// <summary>
    /// Dashboard helpers: the sites a list shows, urgency names, and the HTML rows the live
    /// dashboard pushes to the list tables (one row per referral, consultation or message topic;
    /// row IDs are the object ID, "c" + ID for consultations and "t" + ID for topics).
    /// </summary>
    public static class CDM
    {
        /// <summary>
        /// The site chosen with "siteid" when the user may see it, else every site the user can
        /// reach.
        /// </summary>
        public static List<int> GetSitesToUse(HttpRequest request, User user, ISecondOpinionBus bus, UnitOfWorkScope unitOfWork)
        {
            List<int> accessible = bus.GetUserAccessibleSites(user).Select(s => s.SiteID).ToList();
            int siteID;
            if (int.TryParse(request["siteid"], out siteID) && accessible.Contains(siteID))
                return new List<int> { siteID };
            return accessible;
        }

        /// <summary>
        /// The COVID exposure risk level name for sites under the COVID exposure site, else the
        /// general urgency name; "" for a value with no name.
        /// </summary>
        public static string GetUrgencyName(int urgency, int siteID)
        {
            ISecondOpinionBus bus = SecondOpinionBus.Instance;
            int covidPSite = bus.GetCovidExposurePSite();
            bool covid = covidPSite > -1 && (siteID == covidPSite || bus.IsDescendantOfSite(siteID, covidPSite));
            Dictionary<int, string> names = covid ? forms.referral_form.CovidExposureDictUrgencyList
                : new Dictionary<int, string> { { 1, "1-Low Urgency" }, { 2, "2-Medium Urgency" }, { 3, "3-High Urgency" }, { 4, "4-Very High Urgency" } };
            return names.ContainsKey(urgency) ? bus.GetUrgencyName(urgency, names) : "";
        }

        /// <summary>
        /// A referral row of the "referrals I have created" list, with its ready toggle unless
        /// noToggle.
        /// </summary>
        public static string newRowForWRIHC(Referral referral, bool noToggle, User user)
        {
            string toggle = noToggle ? "" : Toggle(referral.ReferralID, "ToggleReferralReady", referral.Ready);
            return ReferralRow(referral, referral.Author, toggle + Toggle(referral.ReferralID, "ToggleReferralComplete", referral.Complete));
        }

        /// <summary>
        /// A completed referral of the history list.
        /// </summary>
        public static string newRowForHRIHC(Referral referral, User user)
        {
            return ReferralRow(referral, referral.Author, Image(referral.Complete));
        }

        /// <summary>
        /// A referral row of the assigned-to-me, public and unassigned lists.
        /// </summary>
        public static string newRowForWRATM_PR_UR(Referral referral, User user)
        {
            return ReferralRow(referral, referral.Author, Image(referral.Ready));
        }

        /// <summary>
        /// A message topic row of the same lists.
        /// </summary>
        public static string newRowForWRATM_PR_UR(Topic topic, User user)
        {
            Patient p = topic.Patient;
            return Row("t" + topic.TopicID, topic.Title, PatientName(p), p == null || p.Site == null ? "" : p.Site.Name, "",
                topic.CreatedDt, "", Image(topic.IsComplete));
        }

        /// <summary>
        /// A consultation row of the "consultations I have created" list.
        /// </summary>
        public static string newRowForHCIHC(Consultation consultation, User user)
        {
            Document d = consultation.Document;
            string body = consultation.Body ?? "";
            return Row("c" + consultation.ConsultationID, body.Length >= 30 ? body.Substring(0, 30) : body, PatientName(d.Patient),
                d.Referral == null ? "" : d.Referral.Summary, "", consultation.CreatedDt, "",
                Toggle(consultation.ConsultationID, "ToggleConsultationComplete", consultation.Complete));
        }

        /// <summary>
        /// The link that opens a consultation under its referral row, without a complete toggle.
        /// </summary>
        public static string newConsultationNoToggle(Consultation consultation, User user, bool addBreak)
        {
            Document d = consultation.Document;
            return (addBreak ? "<br />" : "") + "<a href=\"#\" onclick=\"parent.ObjHandler.openDocument('" + d.DocumentID
                + "','Consultation','false','consultation-form.aspx');parent.ObjHandler.navigate('Referral', '" + d.Referral.ReferralID
                + "', false);return false;\"><img src=\"../images/consultation.png\" style=\"border: 0px\" />"
                + HttpUtility.HtmlEncode(consultation.CreatedDt.ToString("MM/dd/yyyy")) + "</a>";
        }

        private static string ReferralRow(Referral r, User author, string status)
        {
            return Row(r.ReferralID.ToString(), r.Summary, PatientName(r.Patient), r.Patient == null || r.Patient.Site == null ? "" : r.Patient.Site.Name,
                r.Specialty == null ? "" : r.Specialty.Name, r.CreatedDt,
                r.Patient == null || r.Patient.Site == null ? "" : GetUrgencyName(r.Urgency, r.Patient.Site.SiteID), status);
        }

        private static string PatientName(Patient p)
        {
            if (p == null)
                return "";
            return (string.IsNullOrEmpty(p.LastName) ? p.FirstName : p.LastName + ", " + p.FirstName) + " (" + p.VisibleID + ")";
        }

        private static string Row(string id, string summary, string patient, string site, string specialty, DateTime created, string urgency, string status)
        {
            StringBuilder sb = new StringBuilder("<tr id=\"" + HttpUtility.HtmlAttributeEncode(id) + "\">");
            foreach (string cell in new[] { summary, patient, site, specialty, created.ToString("MM/dd/yyyy"), urgency })
                sb.Append("<td>").Append(HttpUtility.HtmlEncode(cell ?? "")).Append("</td>");
            return sb.Append("<td><center>").Append(status).Append("</center></td></tr>").ToString();
        }

        private static string Image(bool on)
        {
            return "<img src=\"../images/" + (on ? "active-16.png" : "inactive-16.png") + "\" />";
        }

        private static string Toggle(int id, string what, bool on)
        {
            return "<input type=\"image\" src=\"../images/" + (on ? "active-16.png" : "inactive-16.png")
                + "\" onclick=\"Toggle('" + id + "', this, '" + what + "');return false;\" />";
        }
    }
}
