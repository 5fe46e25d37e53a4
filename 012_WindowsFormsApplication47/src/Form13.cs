/*
 * Builds an HTML report of COVID exposure follow-up patients, grouped under a configured parent
 * site, and writes it to a file when the form loads. Form13_Load opens a unit of work and calls
 * GetOrderedSiteHierarchy, which takes the parent site's direct children as main sites and gives
 * each one a flat list of its descendants. DisplayOutput then walks each main site and its
 * descendants, turning their patients into CovidReportInfo rows. WritePatients emits one site's
 * rows and returns that site's Counts. CalculateCounts sums those Counts into per-main-site totals
 * and then into one final row. The site list is shared and shrinks as sites are claimed, so a site
 * removed from it is not found again by a later query on that list.
 */
using SecondOpinion;
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WindowsFormsApplication47
{
    public partial class Form13 : Form
    {
        /// <summary>
        /// Pairs a main site with all of its descendant sites, flattened into one name-ordered list
        /// rather than a nested tree.
        /// </summary>
        public class SiteHierarchy
        {
            public Site Site { get; set; }
            public List<Site> Children { get; set; }
        }
        /// <summary>
        /// Holds the display strings for one patient row, all computed once in the constructor from
        /// the Patient.
        /// </summary>
        public class CovidReportInfo
        {
            public string SiteName { get; set; }
            public string PatientName { get; set; }
            public string DateRange { get; set; }
            public string RiskLevel { get; set; }
            public string ExposureSource { get; set; }
            public CovidReportInfo(Patient p)
            {
                SiteName = p.Site.Name;
                PatientName = GetPatientName(p);
                DateRange = GetDateRange(p);
                RiskLevel = GetRiskLevel(p);
                ExposureSource = GetExposureSource(p);
            }
            /// <summary>
            /// Joins the parts that are present, with each separator added only when something
            /// precedes it. For example, last "Lee", first "Ann" and ID "42" gives "Lee, Ann (42)".
            /// First name and ID alone give "Ann (42)", the ID alone gives "(42)", and nothing
            /// gives an empty string.
            /// </summary>
            private string GetPatientName(Patient patient)
            {
                var result = "";
                if (!string.IsNullOrEmpty(patient.LastName))
                {
                    result = patient.LastName;
                }

                if (!string.IsNullOrEmpty(patient.FirstName))
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        result = patient.FirstName;
                    }
                    else
                    {
                        result = result + ", " + patient.FirstName;
                    }
                }

                if (!string.IsNullOrEmpty(patient.VisibleID))
                {
                    if (string.IsNullOrEmpty(result))
                    {
                        result = "(" + patient.VisibleID + ")";
                    }
                    else
                    {
                        result = result + " (" + patient.VisibleID + ")";
                    }
                }

                return result;
            }
            private string GetDateRange(Patient p)
            {
                // In a custom format string, "/" is replaced by the current culture's date
                // separator, so the output can differ between machines.
                return p.CovidDailyFollowupStart.ToString("MM/dd/yyyy") + " - " + p.CovidDailyFollowupEnd.ToString("MM/dd/yyyy");
            }
            private string GetRiskLevel(Patient p)
            {
                // The Dictionary indexer throws KeyNotFoundException for any level outside 1 to 6,
                // so the stored risk level must be one of those keys.
                return CovidExposureDictUrgencyList[p.CovidExposureRiskLevel];
            }
            private string GetExposureSource(Patient p)
            {
                // The check is case-sensitive: only a form code beginning with uppercase "E" maps
                // to "HCW", and every other value maps to "Patient".
                if (p.CovidExposureForm.StartsWith("E"))
                {
                    return "HCW";
                }
                else
                {
                    return "Patient";
                }
            }

            /// <summary>
            /// These labels must match the case strings in WritePatients exactly; a label that does
            /// not match would be counted only in cPatients.
            /// </summary>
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
        /// <summary>
        /// Tallies patients by risk label for one site, or a sum over several sites. cPatients
        /// counts every row, so the six risk counts add up to cPatients only when every label
        /// matches.
        /// </summary>
        public class Counts
        {
            public int cPositive { get; set; }
            public int cHigh { get; set; }
            public int cMedium { get; set; }
            public int cLow { get; set; }
            public int cNotSignificant { get; set; }
            public int cUndetermined { get; set; }
            public int cPatients { get; set; }

            public Counts()
            {
                cPositive = 0;
                cHigh = 0;
                cMedium = 0;
                cLow = 0;
                cNotSignificant = 0;
                cUndetermined = 0;
                cPatients = 0;
            }
        }
        public Form13()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Depth-first collection of every site below site. Each level's direct children are
        /// removed from allSites before recursing, so deeper calls do not return them again, and
        /// the caller's list shrinks. The final sort is by Name over the whole set, so levels are
        /// interleaved. For example, if A has children C and B, and B has child D, the result is B,
        /// C, D.
        /// </summary>
        private List<Site> GetAllDescendantSites(Site site, IList<Site> allSites)
        {
            var descendants = new List<Site>();
            var directDescendants = allSites.Where(x => x.ParentSite.SiteID == site.SiteID).ToList();
            //This just takes the result of the query to prevent future queries from picking these results up
            foreach (var d in directDescendants)
            {
                allSites.Remove(d);
            }
            //Now we can safely query forward
            foreach (var d in directDescendants)
            {
                Site s = d;
                descendants.Add(s);
                var allDescendants = GetAllDescendantSites(s, allSites);
                foreach (var a in allDescendants)
                {
                    descendants.Add(a);
                }
            }
            // Sorting here discards the depth-first order built above; only name order remains.
            return descendants.OrderBy(x => x.Name).ToList();
        }
        /// <summary>
        /// Returns an empty list when the bus reports -1 for the parent site. Otherwise it builds
        /// one entry per direct child of that site, ordered by name.
        /// </summary>
        public List<SiteHierarchy> GetOrderedSiteHierarchy(UnitOfWorkScope unitOfWork)
        {
            var orderedSiteHierarchy = new List<SiteHierarchy>();
            int parentSiteId = SecondOpinionBus.Instance.GetCovidExposurePSite();
            if (parentSiteId > -1) //-1 is not found.
            {
                var site = unitOfWork.DbContext.Sites.Where(x => x.SiteID == parentSiteId).FirstOrDefault();
                var allSites = SecondOpinionBus.Instance.getSitesRecursive(site);
                // The ParentSite null check keeps the site with no parent out of the main-site
                // selection.
                var mainSites = allSites.Where(x => x.ParentSite != null && x.ParentSite.SiteID == site.SiteID).OrderBy(x => x.Name).ToList();
                foreach (var m in mainSites)
                {
                    // Main sites are removed before any descent, so GetAllDescendantSites cannot
                    // list a main site as a descendant of another main site.
                    allSites.Remove(m);
                }
                foreach (var m in mainSites)
                {
                    Site s = m;
                    var sh = new SiteHierarchy();
                    sh.Site = s;
                    // The same shrinking allSites list is passed for every main site, so a site
                    // already claimed under an earlier main site is not repeated under a later
                    // one.
                    sh.Children = GetAllDescendantSites(s, allSites);
                    orderedSiteHierarchy.Add(sh);
                }
            }
            return orderedSiteHierarchy;
        }
        /// <summary>
        /// Emits a single table. For each main site it writes the site's own patients, then each
        /// descendant's patients, then the main-site total. The final grand total follows all main
        /// sites.
        /// </summary>
        private void DisplayOutput(List<SiteHierarchy> orderedSiteHierarchy, UnitOfWorkScope unitOfWork)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<table style='font-size: 11px;font-family:monospace;border-collapse:collapse;'>");
            sb.AppendLine("<thead><tr><th colspan='5'>Date Generated: " + DateTime.Now.ToString("MM/dd/yyyy") + "<i class='pageNumber'></i></th></tr></thead>");
            List<Counts> masterCountsList = new List<Counts>();
            foreach (var s in orderedSiteHierarchy)
            {
                //Let's first spool out all the patients in s
                var subjects = s.Site.Patients.Select(y => new CovidReportInfo(y)).OrderBy(y => y.RiskLevel).ToList();
                var masterCounts = new List<Counts>();
                masterCounts.Add(WritePatients(sb, s.Site, subjects));
                //Now the children
                foreach (Site c in s.Children)
                {
                    var cSubs = c.Patients.Select(z => new CovidReportInfo(z)).OrderBy(z => z.RiskLevel).ToList();
                    masterCounts.Add(WritePatients(sb, c, cSubs));
                }
                // The main site's total covers its own Counts plus every descendant's Counts
                // collected in masterCounts.
                masterCountsList.Add(WriteMainSiteGrandTotal(sb, s.Site, masterCounts));
            }
            WriteAllGrandTotal(sb, masterCountsList);
            sb.AppendLine("</table>");
            // File.WriteAllText replaces any existing file at this fixed path.
            File.WriteAllText(@"C:\abc.html", sb.ToString());
        }
        /// <summary>
        /// Always writes the final row, even when every count is zero.
        /// </summary>
        private void WriteAllGrandTotal(StringBuilder sb, List<Counts> countsList)
        {
            Counts c = CalculateCounts(countsList);
            sb.AppendLine("<tr style='border-top:2px solid black;'>");
            sb.AppendLine("<td colspan='5' style='color:blue;'><b>All Grand Totals</b>&nbsp&nbsp&nbsp" + "Patients: " + c.cPatients + "&nbsp&nbsp&nbsp" + "Positive: " + c.cPositive + "&nbsp&nbsp&nbsp" + "High: " + c.cHigh + "&nbsp&nbsp&nbsp" + "Medium: " + c.cMedium + "&nbsp&nbsp&nbsp" + "Low: " + c.cLow + "&nbsp&nbsp&nbsp" + "NotSignificant: " + c.cNotSignificant + "&nbsp&nbsp&nbsp" + "Undetermined: " + c.cUndetermined + "</td>");
            sb.AppendLine("</tr>");
        }
        /// <summary>
        /// Writes nothing when all counts are zero but still returns the zeroed Counts, which adds
        /// nothing to the grand total. Every patient increments cPatients, so this case means the
        /// main site and its descendants had no patients.
        /// </summary>
        private Counts WriteMainSiteGrandTotal(StringBuilder sb, Site site, List<Counts> countsList)
        {
            Counts c = CalculateCounts(countsList);
            if (c.cHigh == 0 && c.cLow == 0 && c.cMedium == 0 && c.cNotSignificant == 0 && c.cPatients == 0 && c.cPositive == 0 && c.cUndetermined == 0)
            {
                return c;
            }
            sb.AppendLine("<tr style='border-bottom:1px solid black;'>");
            sb.AppendLine("<td colspan='5' style='color:red;'><b>" + System.Net.WebUtility.HtmlEncode(site.Name) + " Grand Totals</b>&nbsp&nbsp&nbsp" + "Patients: " + c.cPatients + "&nbsp&nbsp&nbsp" + "Positive: " + c.cPositive + "&nbsp&nbsp&nbsp" + "High: " + c.cHigh + "&nbsp&nbsp&nbsp" + "Medium: " + c.cMedium + "&nbsp&nbsp&nbsp" + "Low: " + c.cLow + "&nbsp&nbsp&nbsp" + "NotSignificant: " + c.cNotSignificant + "&nbsp&nbsp&nbsp" + "Undetermined: " + c.cUndetermined + "</td>");
            sb.AppendLine("</tr>");
            sb.AppendLine("<tr>");
            sb.AppendLine("<td colspan='5'></td>");
            sb.AppendLine("</tr>");
            return c;
        }
        /// <summary>
        /// Sums the lists field by field; an empty list gives all zeros. For example, {Patients 2,
        /// High 1} plus {Patients 3, High 2} gives {Patients 5, High 3}.
        /// </summary>
        private Counts CalculateCounts(List<Counts> countsList)
        {
            Counts countTotal = new Counts();
            foreach (var c in countsList)
            {
                countTotal.cPositive += c.cPositive;
                countTotal.cHigh += c.cHigh;
                countTotal.cMedium += c.cMedium;
                countTotal.cLow += c.cLow;
                countTotal.cNotSignificant += c.cNotSignificant;
                countTotal.cUndetermined += c.cUndetermined;
                countTotal.cPatients += c.cPatients;
            }
            return countTotal;
        }
        /// <summary>
        /// Writes a header row with the site name, one row per patient, a green totals row and a
        /// spacer row. A null or empty list writes nothing and returns zero counts, so a site with
        /// no patients leaves no trace in the report.
        /// </summary>
        private Counts WritePatients(StringBuilder sb, Site site, List<CovidReportInfo> patientsOfSite)
        {
            var counts = new Counts();
            if (patientsOfSite == null || patientsOfSite.Count == 0)
            {
                return counts;
            }
            sb.AppendLine("<tr style='border-top:1px solid black;'>");
            sb.AppendLine("<td>" + System.Net.WebUtility.HtmlEncode(site.Name) + "</td>");
            sb.AppendLine("<td></td>");
            sb.AppendLine("<td></td>");
            sb.AppendLine("<td></td>");
            sb.AppendLine("<td></td>");
            sb.AppendLine("</tr>");
            foreach (var p in patientsOfSite)
            {
                counts.cPatients++;
                // A label that matches no case falls through silently and is counted only in
                // cPatients.
                switch (p.RiskLevel)
                {
                    case "Positive":
                        counts.cPositive++;
                        break;
                    case "High":
                        counts.cHigh++;
                        break;
                    case "Medium":
                        counts.cMedium++;
                        break;
                    case "Low":
                        counts.cLow++;
                        break;
                    case "Not Significant":
                        counts.cNotSignificant++;
                        break;
                    case "Undetermined":
                        counts.cUndetermined++;
                        break;
                }
                sb.AppendLine("<tr>");
                sb.AppendLine("<td></td>");
                // Each value is HTML-encoded so that characters such as "<" or "&" in names appear
                // as text rather than markup.
                sb.AppendLine("<td>" + System.Net.WebUtility.HtmlEncode(p.PatientName) + "</td>");
                sb.AppendLine("<td>" + System.Net.WebUtility.HtmlEncode(p.RiskLevel) + "</td>");
                sb.AppendLine("<td>" + System.Net.WebUtility.HtmlEncode(p.ExposureSource) + "</td>");
                sb.AppendLine("<td>" + System.Net.WebUtility.HtmlEncode(p.DateRange) + "</td>");
                sb.AppendLine("</tr>");
            }
            sb.AppendLine("<tr style='border-bottom:1px solid black;'>");
            sb.AppendLine("<td></td><td colspan='4' style='color:green;'><b>" + System.Net.WebUtility.HtmlEncode(site.Name) + " Totals</b>&nbsp&nbsp&nbsp" + "Patients: " + counts.cPatients + "&nbsp&nbsp&nbsp" + "Positive: " + counts.cPositive + "&nbsp&nbsp&nbsp" + "High: " + counts.cHigh + "&nbsp&nbsp&nbsp" + "Medium: " + counts.cMedium + "&nbsp&nbsp&nbsp" + "Low: " + counts.cLow + "&nbsp&nbsp&nbsp" + "NotSignificant: " + counts.cNotSignificant + "&nbsp&nbsp&nbsp" + "Undetermined: " + counts.cUndetermined + "</td>");
            sb.AppendLine("</tr>");
            sb.AppendLine("<tr>");
            sb.AppendLine("<td colspan='5'></td>");
            sb.AppendLine("</tr>");
            return counts;
        }
        /// <summary>
        /// Both calls run inside the using block, so the sites and their Patients are read before
        /// the unit of work is disposed.
        /// </summary>
        private void Form13_Load(object sender, EventArgs e)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                var orderedSiteHeirarchy = GetOrderedSiteHierarchy(unitOfWork);
                DisplayOutput(orderedSiteHeirarchy, unitOfWork);
            }
        }
    }
}
