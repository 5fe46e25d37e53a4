/*
 * Builds an HTML Covid exposure report grouped by site and renders it into reportInfo.
 * GetOrderedSiteHierarchy takes the configured parent site's direct children, sorted by name, as
 * top-level entries and attaches each one's flattened descendants. DisplayOutput walks that list
 * and writes one block per site that has patients. Counts flow upward: WritePatients returns a
 * tally for one site, WriteMainSiteGrandTotal sums those for a top-level entry, and
 * WriteAllGrandTotal sums the entry totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.reports
{
    public partial class CovidExposureReport : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The role check runs before any database access.
            Security.VerifyUserInAnyRole("serviceadmin", "supersiteadmin");

            // Both steps share one scope, because DisplayOutput reads the Patients collections of
            // the Site objects loaded while building the hierarchy.
            using (var unitOfWork = new UnitOfWorkScope())
            {
                //Order all sites in hierarchy
                List<SiteHierarchy> orderedSiteHierarchy = GetOrderedSiteHierarchy(unitOfWork);

                //Generate final output
                DisplayOutput(orderedSiteHierarchy, unitOfWork);
            }
        }

        /// <summary>
        /// Collects the direct children of site, then recurses into each child, so the result holds
        /// the whole subtree before it is sorted. Children are removed from the shared allSites
        /// first. Each recursive search therefore scans only sites not yet placed, and the caller's
        /// list shrinks as a side effect. Example: site A has children C and B, and B has child Z.
        /// The traversal yields [C, B, Z], and sorting gives [B, C, Z].
        /// </summary>
        private List<Site> GetAllDescendantSites(Site site, IList<Site> allSites)
        {
            List<Site> result = new List<Site>();
            List<Site> children = allSites.Where(x => x.ParentSite.SiteID == site.SiteID).ToList();
            foreach (var iterator in children)
            {
                Site child = iterator;
                // Removal happens before recursing, so deeper calls never see sites already
                // claimed at this level.
                allSites.Remove(child);
            }

            foreach (var iterator in children)
            {
                Site child = iterator;
                result.Add(child);
                List<Site> grandChildren = GetAllDescendantSites(child, allSites);
                foreach (var c in grandChildren)
                {
                    result.Add(c);
                }
            }

            // The name sort flattens the tree, so a grandchild is no longer listed next to its
            // parent.
            var sortedList = result.OrderBy(x => x.Name).ToList();

            return sortedList;
        }

        /// <summary>
        /// Returns one entry per direct child of the configured parent site, in name order, each
        /// entry carrying that child's sorted descendants.
        /// </summary>
        public List<SiteHierarchy> GetOrderedSiteHierarchy(UnitOfWorkScope unitOfWork)
        {
            List<SiteHierarchy> orderedSiteHierarchy = new List<SiteHierarchy>();

            //Determine parentSite for review
            int parentSiteId = SecondOpinionBus.Instance.GetCovidExposurePSite();
            // A negative id produces an empty list. The report then shows only its header and an
            // all-zero grand total row.
            if (parentSiteId > -1)
            {
                //Use SecondOpinionBus.getSitesRecursive to get a list of all sites
                Site parentSite = unitOfWork.DbContext.Sites.Where(x => x.SiteID == parentSiteId).FirstOrDefault();
                IList<Site> allSites = SecondOpinionBus.Instance.getSitesRecursive(parentSite);

                // Only sites whose parent is the configured site become top-level entries, and the
                // null check skips sites without a parent.
                var sortFiltered = allSites.Where(x => x.ParentSite != null && x.ParentSite.SiteID == parentSite.SiteID).OrderBy(x => x.Name).ToList();
                // Top-level sites are removed before any descendant search, so the later scans
                // only cover sites not yet placed.
                foreach (var iterator in sortFiltered)
                {
                    Site site = iterator;
                    allSites.Remove(site);
                }

                foreach (var iterator in sortFiltered)
                {
                    Site site = iterator;
                    SiteHierarchy siteH = new SiteHierarchy();
                    siteH.Site = site;
                    // The shared allSites shrinks as each subtree is claimed, so later entries
                    // search a smaller list.
                    siteH.Children = GetAllDescendantSites(site, allSites);
                    orderedSiteHierarchy.Add(siteH);
                }
            }            

            return orderedSiteHierarchy;
        }

        /// <summary>
        /// Writes a five-column table: site, patient name, risk level, exposure source and
        /// follow-up date range. A title and date header come first, then the blocks for each
        /// top-level entry, then the overall total row.
        /// </summary>
        private void DisplayOutput(List<SiteHierarchy> orderedSiteHierarchy, UnitOfWorkScope unitOfWork)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<table style='font-size: 11px;font-family:monospace;border-collapse:collapse;'>");
            sb.AppendLine("<tr><td colspan='5'><h3 style='text-align:center;font-size:20px;'>Covid Exposure Report</h3></td></tr>");
            sb.AppendLine("<thead><tr><th colspan='5'>Date Generated: " + DateTime.Now.ToString("MM/dd/yyyy") + "<i class='pageNumber'></i></th></tr></thead>");            

            //Write Data           
            var countsList = new List<Counts>();

            foreach (var iterator in orderedSiteHierarchy)
            {
                SiteHierarchy siteH = iterator;

                // The order is alphabetical by risk text, not by severity: High, Low, Medium, Not
                // Significant, Positive, Prior PCR Positive, Undetermined.
                List<CovidReportInfo> patientsOfSite = siteH.Site.Patients.Select(y => new CovidReportInfo(y)).OrderBy(y => y.RiskLevel).ToList();
                List<Counts> localCounts = new List<Counts>();
                // The top-level site's own tally goes first, followed by one tally for each
                // descendant. The sum of these becomes the entry's grand total.
                localCounts.Add(WritePatients(sb, siteH.Site, patientsOfSite));

                foreach (var iterator2 in siteH.Children)
                {
                    Site childSite = iterator2;
                    List<CovidReportInfo> childPatientsOfSite = childSite.Patients.Select(z => new CovidReportInfo(z)).OrderBy(z => z.RiskLevel).ToList();
                    localCounts.Add(WritePatients(sb, childSite, childPatientsOfSite));
                }

                // Totals are returned even when no row is written, so the overall total still
                // includes every entry.
                countsList.Add(WriteMainSiteGrandTotal(sb, siteH.Site, localCounts));
            }

            WriteAllGrandTotal(sb, countsList);

            sb.AppendLine("</table>");

            // The whole table is assigned as raw markup. Site and patient names were HTML-encoded
            // as they were written.
            reportInfo.InnerHtml = sb.ToString();
        }

        /// <summary>
        /// Pairs a top-level site with its flattened, name-sorted list of descendant sites.
        /// </summary>
        public class SiteHierarchy
        {
            Site _Site;
            List<Site> _Children;

            public Site Site
            {
                get { return _Site; }
                set { _Site = value; }
            }

            public List<Site> Children
            {
                get { return _Children; }
                set { _Children = value; }
            }
        }

        /// <summary>
        /// Formats every display field once in the constructor, so later reads are plain strings.
        /// </summary>
        public class CovidReportInfo
        {
            string _SiteName;
            string _PatientName;
            string _DateRange;
            string _RiskLevel;
            string _ExposureSource;

            public string SiteName
            {
                get { return _SiteName; }
                set { _SiteName = value; }
            }

            public string PatientName
            {
                get { return _PatientName; }
                set { _PatientName = value; }
            }

            public string DateRange
            {
                get { return _DateRange; }
                set { _DateRange = value; }
            }

            public string RiskLevel
            {
                get { return _RiskLevel; }
                set { _RiskLevel = value; }
            }

            public string ExposureSource
            {
                get { return _ExposureSource; }
                set { _ExposureSource = value; }
            }

            public CovidReportInfo(Patient p)
            {
                SiteName = p.Site.Name;
                PatientName = GetPatientName(p);
                DateRange = GetDateRange(p);
                RiskLevel = GetRiskLevel(p);
                ExposureSource = GetExposureSource(p);
            }

            /// <summary>
            /// Joins the last name, first name and visible ID, skipping empty parts. Examples: L, F
            /// and 7 give "L, F (7)". Only F gives "F". Only 7 gives "(7)". Nothing at all gives
            /// "".
            /// </summary>
            private string GetPatientName(Patient patient)
            {
                string fullName = "";
                if (!String.IsNullOrEmpty(patient.LastName))
                {
                    fullName = patient.LastName;
                }
                if (!String.IsNullOrEmpty(patient.FirstName))
                {
                    if (String.IsNullOrEmpty(fullName))
                    {
                        fullName = patient.FirstName;
                    }
                    else
                    {
                        fullName = fullName + ", " + patient.FirstName;
                    }
                }
                if (!String.IsNullOrEmpty(patient.VisibleID))
                {
                    if (String.IsNullOrEmpty(fullName))
                    {
                        fullName = "(" + patient.VisibleID + ")";
                    }
                    else
                    {
                        fullName = fullName + " (" + patient.VisibleID + ")";
                    }
                }

                return fullName;
            }

            private string GetDateRange(Patient p)
            {
                // Both dates use the same MM/dd/yyyy format as the report header.
                return p.CovidDailyFollowupStart.ToString("MM/dd/yyyy") + " - " + p.CovidDailyFollowupEnd.ToString("MM/dd/yyyy");
            }

            private string GetRiskLevel(Patient p)
            {
                //No form yet done - report patient's current risk level
                return forms.referral_form.CovidExposureDictUrgencyList[p.CovidExposureRiskLevel];
            }

            private string GetExposureSource(Patient p)
            {
                //Look at patient's Covid Exposure Form (which is actually stored at the patient level).  This will always be stored correctly based on user's button choice 
                //Or comp own patients using HCW dropdowns.
                if (p.CovidExposureForm.StartsWith("E"))
                {
                    return "HCW";
                }
                else
                {
                    return "Patient";
                }
            }
        }

        /// <summary>
        /// Holds a patient count and one tally per risk level for a site or a group of sites, all
        /// starting at zero.
        /// </summary>
        public class Counts
        {
            int _cPriorPCRPositive;
            int _cPositive;
            int _cHigh;
            int _cMedium;
            int _cLow;
            int _cNotSignificant;
            int _cUndetermined;
            int _cPatients;

            public int cPriorPCRPositive
            {
                get { return _cPriorPCRPositive; }
                set { _cPriorPCRPositive = value; }
            }

            public int cPositive
            {
                get { return _cPositive; }
                set { _cPositive = value; }
            }

            public int cHigh
            {
                get { return _cHigh; }
                set { _cHigh = value; }
            }

            public int cMedium
            {
                get { return _cMedium; }
                set { _cMedium = value; }
            }

            public int cLow
            {
                get { return _cLow; }
                set { _cLow = value; }
            }

            public int cNotSignificant
            {
                get { return _cNotSignificant; }
                set { _cNotSignificant = value; }
            }

            public int cUndetermined
            {
                get { return _cUndetermined; }
                set { _cUndetermined = value; }
            }

            public int cPatients
            {
                get { return _cPatients; }
                set { _cPatients = value; }
            }

            public Counts()
            {
                this.cPriorPCRPositive = 0;
                this.cPositive = 0;
                this.cHigh = 0;
                this.cMedium = 0;
                this.cLow = 0;
                this.cNotSignificant = 0;
                this.cUndetermined = 0;
                this.cPatients = 0;
            }
        }

        /// <summary>
        /// Sums the totals of every top-level entry into the final blue row. This row is written
        /// even when every count is zero.
        /// </summary>
        private void WriteAllGrandTotal(StringBuilder sb, List<Counts> countsList)
        {
            Counts counts = CalculateCounts(countsList);
            sb.AppendLine("<tr style='border-top:2px solid black;'>");
            sb.AppendLine("<td colspan='5' style='color:blue;'><b>All Grand Totals</b>&nbsp&nbsp&nbspPatients: " + counts.cPatients + "&nbsp&nbsp&nbspPrior PCR Positive: " + counts.cPriorPCRPositive + "&nbsp&nbsp&nbspPositive: " + counts.cPositive + "&nbsp&nbsp&nbspHigh: " + counts.cHigh + "&nbsp&nbsp&nbspMedium: " + counts.cMedium + "&nbsp&nbsp&nbspLow: " + counts.cLow + "&nbsp&nbsp&nbspNotSignificant: " + counts.cNotSignificant + "&nbsp&nbsp&nbspUndetermined: " + counts.cUndetermined + "</td>");
            sb.AppendLine("</tr>");
        }

        /// <summary>
        /// Sums the per-site tallies of one top-level entry. It writes a red total row and a spacer
        /// only when something was counted.
        /// </summary>
        private Counts WriteMainSiteGrandTotal(StringBuilder sb, Site site, List<Counts> countsList)
        {
            Counts counts = CalculateCounts(countsList);
            // Level counters only rise alongside cPatients, so this test passes exactly when no
            // patient was counted.
            if (counts.cHigh == 0 && counts.cLow == 0 && counts.cMedium == 0 && counts.cNotSignificant == 0 && counts.cPatients == 0 && counts.cPositive == 0 && counts.cUndetermined == 0 && counts.cPriorPCRPositive == 0)
            {
                //No data, not displaying anything.  Return counts to help with grand totals
                return counts;
            }

            sb.AppendLine("<tr style='border-bottom:1px solid black;'>");
            sb.AppendLine("<td colspan='5' style='color:red;'><b>" + HttpUtility.HtmlEncode(site.Name) + " Grand Totals</b>&nbsp&nbsp&nbspPatients: " + counts.cPatients + "&nbsp&nbsp&nbspPrior PCR Positive: " + counts.cPriorPCRPositive + "&nbsp&nbsp&nbspPositive: " + counts.cPositive + "&nbsp&nbsp&nbspHigh: " + counts.cHigh + "&nbsp&nbsp&nbspMedium: " + counts.cMedium + "&nbsp&nbsp&nbspLow: " + counts.cLow + "&nbsp&nbsp&nbspNotSignificant: " + counts.cNotSignificant + "&nbsp&nbsp&nbspUndetermined: " + counts.cUndetermined + "</td>");
            sb.AppendLine("</tr>");

            //Write spacing
            sb.AppendLine("<tr>");
            sb.AppendLine("<td colspan='5'></td>");
            sb.AppendLine("</tr>");

            return counts;
        }

        /// <summary>
        /// Adds each field across the list. An empty list returns all zeros. Example: {Patients 2,
        /// High 1} plus {Patients 3, Low 2} gives Patients 5, High 1, Low 2.
        /// </summary>
        private Counts CalculateCounts(List<Counts> countsList)
        {
            Counts totals = new Counts();

            foreach (var counts in countsList)
            {
                totals.cPositive += counts.cPositive;
                totals.cHigh += counts.cHigh;
                totals.cMedium += counts.cMedium;
                totals.cLow += counts.cLow;
                totals.cNotSignificant += counts.cNotSignificant;
                totals.cUndetermined += counts.cUndetermined;
                totals.cPatients += counts.cPatients;
                totals.cPriorPCRPositive += counts.cPriorPCRPositive;
            }

            return totals;
        }

        /// <summary>
        /// Writes a site-name row, one row per patient, a green totals row and a spacer. It returns
        /// the tally so callers can add it to the grand totals.
        /// </summary>
        private Counts WritePatients(StringBuilder sb, Site site, List<CovidReportInfo> patientsOfSite)
        {
            Counts counts = new Counts();
            // A site without patients writes nothing but still returns a zero tally, so the sums
            // stay correct.
            if (patientsOfSite == null || patientsOfSite.Count == 0)
            {
                //No data, so don't write anything.  return counts so that grand total will be calculated correctly
                return counts;
            }

            sb.AppendLine("<tr style='border-top:1px solid black;'>");
            sb.AppendLine("<td>" + HttpUtility.HtmlEncode(site.Name) + "</td>");
            sb.AppendLine("<td></td>");
            sb.AppendLine("<td></td>");
            sb.AppendLine("<td></td>");
            sb.AppendLine("<td></td>");
            sb.AppendLine("</tr>");

            foreach (var patient in patientsOfSite)
            {
                counts.cPatients++;
                // Risk text matching no label is counted only in cPatients, so the level counts
                // can add up to less than the patient count.
                switch (patient.RiskLevel)
                {
                    case "Prior PCR Positive":
                        counts.cPriorPCRPositive++;
                        break;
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
                    default:
                        break;
                }

                sb.AppendLine("<tr>");
                sb.AppendLine("<td></td>");
                sb.AppendLine("<td>" + HttpUtility.HtmlEncode(patient.PatientName) + "</td>");
                sb.AppendLine("<td>" + patient.RiskLevel + "</td>");
                sb.AppendLine("<td>" + patient.ExposureSource + "</td>");
                sb.AppendLine("<td>" + patient.DateRange + "</td>");
                sb.AppendLine("</tr>");
            }                        
            
            sb.AppendLine("<tr style='border-bottom:1px solid black;'>");
            // The site name in this totals row is HTML-encoded, as it is in the header row.
            sb.AppendLine("<td></td><td colspan='4' style='color:green;'><b>" + HttpUtility.HtmlEncode(site.Name) + " Totals</b>&nbsp&nbsp&nbspPatients: " + counts.cPatients + "&nbsp&nbsp&nbspPrior PCR Positive: " + counts.cPriorPCRPositive + "&nbsp&nbsp&nbspPositive: " + counts.cPositive + "&nbsp&nbsp&nbspHigh: " + counts.cHigh + "&nbsp&nbsp&nbspMedium: " + counts.cMedium + "&nbsp&nbsp&nbspLow: " + counts.cLow + "&nbsp&nbsp&nbspNotSignificant: " + counts.cNotSignificant + "&nbsp&nbsp&nbspUndetermined: " + counts.cUndetermined + "</td>");
            sb.AppendLine("</tr>");

            //Write spacing
            sb.AppendLine("<tr>");
            sb.AppendLine("<td colspan='5'></td>");
            sb.AppendLine("</tr>");

            return counts;
        }
    }
}
