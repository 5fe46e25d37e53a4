/*
 * Lists document templates in a ListView, filtered by values read once from the query string and
 * kept in view state so that later postbacks reuse them. In personal mode (myTemplates present) it
 * shows the current user's templates of one type and allows deletion. In site mode (siteTemplates
 * present) it shows templates from a site and its chain of parent sites, and deletion is off.
 * Page_Load seeds the filters and calls loadTemplates, which builds TemplateInfo rows and binds
 * them. DeleteTemplate_Click removes one template and then calls loadTemplates again with the
 * stored filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using SecondOpinion.Dal;

namespace SecondOpinion
{
    public class DynamicTemplateResults : SOBasePage 
    {
        /// <summary>
        /// Flat row shape produced by both branches of loadTemplates. templateID holds the real ID
        /// for personal rows and -1 for site rows.
        /// </summary>
        [Serializable]
        private class TemplateInfo
        {
            public string Name { get; set; }
            public string Specialty { get; set; }
            public string UpdatedDt { get; set; }
            public string templateData { get; set; }
            public int templateID { get; set; }
        }

        protected HtmlForm form1;
        protected HiddenField hfCanDelete;
        protected ListView lstvTemplates;

        /// <summary>
        /// Backed by view state so the value survives postbacks. The getter writes the default
        /// false on first read, so the bool cast never sees null.
        /// </summary>
        private bool includeAllSpecialties
        {
            get
            {
                if (ViewState["includeAllSpecialties"] == null)
                {
                    ViewState["includeAllSpecialties"] = false;
                }
                return (bool)ViewState["includeAllSpecialties"];
            }
            set { ViewState["includeAllSpecialties"] = value; }
        }

        /// <summary>
        /// Raw query-string value, defaulting to "" so callers can test it with
        /// String.IsNullOrEmpty. The other Q-prefixed properties follow the same pattern.
        /// </summary>
        private string QspecialtyID
        {
            get
            {
                if (ViewState["QspecialtyID"] == null)
                {
                    ViewState["QspecialtyID"] = "";
                }
                return (string)ViewState["QspecialtyID"];
            }
            set { ViewState["QspecialtyID"] = value; }
        }

        private string QmyTemplates
        {
            get
            {
                if (ViewState["QmyTemplates"] == null)
                {
                    ViewState["QmyTemplates"] = "";
                }
                return (string)ViewState["QmyTemplates"];
            }
            set { ViewState["QmyTemplates"] = value; }
        }

        private string QsiteTemplates
        {
            get
            {
                if (ViewState["QsiteTemplates"] == null)
                {
                    ViewState["QsiteTemplates"] = "";
                }
                return (string)ViewState["QsiteTemplates"];
            }
            set { ViewState["QsiteTemplates"] = value; }
        }

        private string QtemplateType
        {
            get
            {
                if (ViewState["QtemplateType"] == null)
                {
                    ViewState["QtemplateType"] = "";
                }
                return (string)ViewState["QtemplateType"];
            }
            set { ViewState["QtemplateType"] = value; }
        }

        private string QsiteID
        {
            get
            {
                if (ViewState["QsiteID"] == null)
                {
                    ViewState["QsiteID"] = "";
                }
                return (string)ViewState["QsiteID"];
            }
            set { ViewState["QsiteID"] = value; }
        }

        private string QincludeAllSpecialties
        {
            get
            {
                if (ViewState["QincludeAllSpecialties"] == null)
                {
                    ViewState["QincludeAllSpecialties"] = "";
                }
                return (string)ViewState["QincludeAllSpecialties"];
            }
            set { ViewState["QincludeAllSpecialties"] = value; }
        }

        /// <summary>
        /// Numeric form of QspecialtyID, 0 when none was given. A 0 here matches only templates
        /// that list a specialty with ID 0, or that pass through the all-specialties checks.
        /// </summary>
        private int specialtyID
        {
            get
            {
                if (ViewState["specialtyID"] == null)
                {
                    ViewState["specialtyID"] = 0;
                }
                return (int)ViewState["specialtyID"];
            }
            set { ViewState["specialtyID"] = value; }
        }

        private int siteID
        {
            get
            {
                if (ViewState["siteID"] == null)
                {
                    ViewState["siteID"] = 0;
                }
                return (int)ViewState["siteID"];
            }
            set { ViewState["siteID"] = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // These two mode flags are re-read on every request, postbacks included. The remaining
            // filters are read only on the first request.
            QmyTemplates = Request.QueryString["myTemplates"] == null ? "" : Request.QueryString["myTemplates"];
            QsiteTemplates = Request.QueryString["siteTemplates"] == null ? "" : Request.QueryString["siteTemplates"];

            if (!this.IsPostBack)
            {
                QspecialtyID = Request.QueryString["specialtyID"] == null ? "" : Request.QueryString["specialtyID"];
                QtemplateType = Request.QueryString["templateType"] == null ? "" : Request.QueryString["templateType"];
                QsiteID = Request.QueryString["siteID"] == null ? "" : Request.QueryString["siteID"];
                QincludeAllSpecialties = Request.QueryString["includeAllSpecialties"] == null ? "" : Request.QueryString["includeAllSpecialties"];
                // int.Parse throws on any non-numeric text. For example, "12" gives 12, while ""
                // or a missing key gives 0.
                specialtyID = (String.IsNullOrEmpty(QspecialtyID)) ? 0 : int.Parse(QspecialtyID);
                siteID = (String.IsNullOrEmpty(QsiteID)) ? 0 : int.Parse(QsiteID);
				// Only the exact lowercase string "true" enables this; "True" or "1" leave it
				// false.
				includeAllSpecialties = (QincludeAllSpecialties == "true");

                if (QtemplateType == "General" && String.IsNullOrEmpty(QspecialtyID)) { // "General" templates cannot pass in a SpecialtyID - BECAUSE THEY ARE FOR ONLY GENERAL CONSULTATIONS.
                    QincludeAllSpecialties = "true";
                    includeAllSpecialties = true;
                }
                // The list is bound here only on the first request. After that, the only rebinding
                // comes from DeleteTemplate_Click.
                loadTemplates();
            }
        }

        /// <summary>
        /// Personal mode wins when both myTemplates and siteTemplates are set. When neither is set,
        /// templates stays null and the ListView is bound to null.
        /// </summary>
        private void loadTemplates()
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                IList<TemplateInfo> templates = null;

                if (!String.IsNullOrEmpty(QmyTemplates))
                {
                    // Tells the page markup that rows from this branch may be deleted. The site
                    // branch sets it to "0".
                    hfCanDelete.Value = "1";

                    // ToList() loads every template before filtering, so the Where and Select run
                    // in memory. The specialty label is "All" when isAllSpecialties is set, "None"
                    // with zero specialties, "Multiple" with two or more, and otherwise the single
                    // specialty's name. The "/" in the date format is replaced by the current
                    // culture's date separator.
                    templates = scope.DbContext.Templates.ToList().Where(t => 
                        t.Type == QtemplateType && 
                        t.User != null && 
                        t.User.UserID == CurrentUser.UserID && 
                        (includeAllSpecialties || t.Specialties.Any(ts => ts.SpecialtyID == specialtyID) || t.isAllSpecialties == true)
                    ).Select(t => new TemplateInfo()
                    {
                        Name = t.Name,
                        Specialty = t.isAllSpecialties ? "All" : t.Specialties.Count == 0 ? "None" : t.Specialties.Count > 1 ? "Multiple" : t.Specialties.FirstOrDefault().Name,
                        UpdatedDt = t.UpdatedDt.ToString("MM/dd/yyyy"),
                        templateData = t.Body,
                        templateID = t.TemplateID,
                    }).ToList();
                }
                else if (!String.IsNullOrEmpty(QsiteTemplates))
                {
                    hfCanDelete.Value = "0";
                    // The list starts with the current site, then getAllParentsOfSite appends each
                    // ancestor to the same list object.
                    IList<Site> allSitesForTemplateSearch = new List<Site>();
                    Site currentSite = (Bus.Dal.GetSiteBySiteID(siteID));
                    allSitesForTemplateSearch.Add(currentSite);
                    allSitesForTemplateSearch = getAllParentsOfSite(currentSite, allSitesForTemplateSearch);
                    // When a user is signed in but cannot access the site, the list is emptied and
                    // no templates are returned. When CurrentUser is null, this check is skipped.
                    if (CurrentUser != null && !Bus.UserHasAccessToSite(CurrentUser, currentSite)) allSitesForTemplateSearch.Clear();
                    string tempType = QtemplateType;
                    if (tempType == "Referral") tempType = "0"; // Need to translate input values because templates use 0, 1, 2 instead of these words
                    else if (tempType == "Consultation") tempType = "1";
                    else if (tempType == "General") tempType = "2";

                    // Type matches either the translated code or the original word. For example,
                    // "Consultation" accepts templates stored as "1" or as "Consultation". A
                    // template on a parent site appears only when propagate is true, while the
                    // current site's own templates always qualify. A propagating template on a
                    // parent site is listed once for each of its occurrences in s.Templates.
                    templates = 
						allSitesForTemplateSearch.SelectMany(s => s.Templates
                        , (s, t) => new { s, t })
                        .Where(pair => (pair.t.Type == tempType || pair.t.Type == QtemplateType) && 
                            ((pair.t.propagate == true || pair.t.Site.SiteID == currentSite.SiteID)) &&
                                (includeAllSpecialties || pair.t.Specialties.Any(ts => ts.SpecialtyID == specialtyID) || pair.t.isAllSpecialties == true)
                        )
                        .Select(pair => new TemplateInfo()
                        {
                            Name = pair.t.Name,
                            Specialty = pair.t.isAllSpecialties ? "All" : pair.t.Specialties.Count == 0 ? "None" : pair.t.Specialties.Count > 1 ? "Multiple" : pair.t.Specialties.FirstOrDefault().Name,
                            UpdatedDt = pair.t.UpdatedDt.ToString("MM/dd/yyyy"),
                            templateData = pair.t.Body,
                            templateID = -1
                        }).ToList();
                }
				// A null source from the no-mode case yields an empty list.
				lstvTemplates.DataSource = templates;
				lstvTemplates.DataBind();
			}
        }

        /// <summary>
        /// Walks up ParentSite recursively, adding each ancestor until a site has no parent, so the
        /// order is site, parent, grandparent. A null site returns currentList unchanged.
        /// </summary>
        private IList<Site> getAllParentsOfSite(Site site, IList<Site> currentList)
        {
            if (site != null)
            {
                Site parentSite = site.ParentSite;
                if (parentSite != null)
                {
                    currentList.Add(parentSite);
                    return getAllParentsOfSite(parentSite, currentList);
                }
            }
            return currentList;
        }

        protected void DeleteTemplate_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton imgTemp = (ImageButton)sender;
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // The button's CommandArgument must hold a template ID as text; otherwise
                // int.Parse throws before anything is removed.
                int templateID = int.Parse(imgTemp.CommandArgument);
                Template t = Bus.Dal.GetTemplateByTemplateID(templateID);
                // When no template is found, nothing is removed and the list is not refreshed.
                if (t != null)
                {
                    // The removal is saved before loadTemplates runs, so the rebound list no
                    // longer shows the deleted row. The rebind uses the filters stored in view
                    // state.
                    scope.DbContext.Remove(t);
                    scope.SaveChanges();
                    loadTemplates();
                }
            }
        }

    }
}
