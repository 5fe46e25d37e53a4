/*
 * Lists templates for a picker page, either the signed-in user's own templates or those of a site
 * and its ancestor sites, filtered by template type and specialty. On the first request, Page_Load
 * copies query string values into ViewState-backed properties, parses the numeric ones and calls
 * loadTemplates. loadTemplates projects the matching templates into TemplateInfo rows and binds
 * them to lstvTemplates. Postbacks reuse the stored values, so DeleteTemplate_Click can remove a
 * template the user owns and rebind with the same filters. hfCanDelete is set to 1 for the user's
 * own list and 0 for the site list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace SecondOpinion {
    public partial class templateResults : SOBasePage {
        /// <summary>
        /// One display row for lstvTemplates; marked Serializable so it can be held in serialized
        /// page state.
        /// </summary>
        [Serializable]
        private class TemplateInfo {
            public string Name { get; set; }
            public string Specialty { get; set; }
            /// <summary>
            /// Preformatted as MM/dd/yyyy before binding, so the list shows the text as given.
            /// </summary>
            public string UpdatedDt { get; set; }
            public string templateData { get; set; }
            /// <summary>
            /// Real id for the user's own templates, used as the delete argument; site templates
            /// get -1.
            /// </summary>
            public int templateID { get; set; }
        }
        /// <summary>
        /// When true, the specialty filter in loadTemplates is skipped entirely. The first read
        /// seeds false into ViewState, the same seed-on-read pattern as the properties below.
        /// </summary>
        private bool includeAllSpecialties {
            get {
                if (ViewState["includeAllSpecialties"] == null) ViewState["includeAllSpecialties"] = false;
                return (bool)ViewState["includeAllSpecialties"];
            }
            set {
                ViewState["includeAllSpecialties"] = value;
            }
        }
        
        private string QspecialtyID {
            get {
                if (ViewState["QspecialtyID"] == null) ViewState["QspecialtyID"] = string.Empty;
                return ViewState["QspecialtyID"].ToString();
            }
            set {
                ViewState["QspecialtyID"] = value;
            }
        }
        private string QmyTemplates {
            get {
                if (ViewState["QmyTemplates"] == null) ViewState["QmyTemplates"] = string.Empty;
                return ViewState["QmyTemplates"].ToString();
            }
            set {
                ViewState["QmyTemplates"] = value;
            }
        }
        private string QsiteTemplates {
            get {
                if (ViewState["QsiteTemplates"] == null) ViewState["QsiteTemplates"] = string.Empty;
                return ViewState["QsiteTemplates"].ToString();
            }
            set {
                ViewState["QsiteTemplates"] = value;
            }
        }
        private string QtemplateType {
            get {
                if (ViewState["QtemplateType"] == null) ViewState["QtemplateType"] = string.Empty;
                return ViewState["QtemplateType"].ToString();
            }
            set {
                ViewState["QtemplateType"] = value;
            }
        }
        private string QsiteID {
            get {
                if (ViewState["QsiteID"] == null) ViewState["QsiteID"] = string.Empty;
                return ViewState["QsiteID"].ToString();
            }
            set {
                ViewState["QsiteID"] = value;
            }
        }
        private string QincludeAllSpecialties {
            get {
                if (ViewState["QincludeAllSpecialties"] == null) ViewState["QincludeAllSpecialties"] = string.Empty;
                return ViewState["QincludeAllSpecialties"].ToString();
            }
            set {
                ViewState["QincludeAllSpecialties"] = value;
            }
        }

        private int specialtyID {
            get {
                if (ViewState["specialtyID"] == null) ViewState["specialtyID"] = 0;
                return (int)ViewState["specialtyID"];
            }
            set {
                ViewState["specialtyID"] = value;
            }
        }
        private int siteID {
            get {
                if (ViewState["siteID"] == null) ViewState["siteID"] = 0;
                return (int)ViewState["siteID"];
            }
            set {
                ViewState["siteID"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e) {
            // These two are re-read on every request, postbacks included, so the branch
            // loadTemplates takes after a delete still follows the query string.
            QmyTemplates = Request.QueryString["myTemplates"] == null ? "" : Request.QueryString["myTemplates"];
            QsiteTemplates = Request.QueryString["siteTemplates"] == null ? "" : Request.QueryString["siteTemplates"];
            if (!Page.IsPostBack) {
                // The remaining values are captured only on the first load. ViewState keeps them
                // for later postbacks.
                QspecialtyID = Request.QueryString["specialtyID"] == null ? "" : Request.QueryString["specialtyID"];
                QtemplateType = Request.QueryString["templateType"] == null ? "" : Request.QueryString["templateType"];
                QsiteID = Request.QueryString["siteID"] == null ? "" : Request.QueryString["siteID"];
                QincludeAllSpecialties = Request.QueryString["includeAllSpecialties"] == null ? "" : Request.QueryString["includeAllSpecialties"];
                
                // An absent or empty value becomes 0. A non-numeric value makes int.Parse throw a
                // FormatException.
                specialtyID = String.IsNullOrEmpty(QspecialtyID) ? 0 : int.Parse(QspecialtyID);
                siteID = String.IsNullOrEmpty(QsiteID) ? 0 : int.Parse(QsiteID);
                // Only the exact lowercase string "true" enables this. "True" or "1" leave it
                // false.
                includeAllSpecialties = QincludeAllSpecialties == "true";

                // Include all specialties when QtemplateType = General and no QspecialtyID is given
                if (QtemplateType == "General" && String.IsNullOrEmpty(QspecialtyID)) {
                    QincludeAllSpecialties = "true";
                    includeAllSpecialties = true;
                }
                
                loadTemplates();
            }
        }
        /// <summary>
        /// Picks one of two sources. If neither query flag is set, tempList stays null and the list
        /// binds with no rows. The specialty column reads "All" when isAllSpecialties is set,
        /// "None" with zero specialties, "Multiple" with more than one, and otherwise the single
        /// specialty's name.
        /// </summary>
        private void loadTemplates() {
            using (var u = new UnitOfWorkScope()) {
                IList<TemplateInfo> tempList = null;
                
                if (!String.IsNullOrEmpty(QmyTemplates)) {
                    hfCanDelete.Value = "1";
                    // ToList loads the templates before the Where runs, so the filtering happens
                    // in memory on the loaded entities.
                    tempList = u.DbContext.Templates.ToList()
                        .Where(t => t.Type == QtemplateType && t.User != null && t.User.UserID == CurrentUser.UserID
                        && (includeAllSpecialties || t.Specialties.Any(ts => ts.SpecialtyID == specialtyID) || t.isAllSpecialties))
                        .Select(t => new TemplateInfo {
                            Name = t.Name
                            , Specialty = t.isAllSpecialties ? "All" : t.Specialties.Count == 0 ? "None" : t.Specialties.Count > 1 ? "Multiple" : t.Specialties.FirstOrDefault().Name
                            , UpdatedDt = t.UpdatedDt.ToString("MM/dd/yyyy")
                            , templateData = t.Body
                            , templateID = t.TemplateID
                        }).ToList();
                }
                else if (!String.IsNullOrEmpty(QsiteTemplates)) {
                    hfCanDelete.Value = "0";
                    IList<Site> siteList = new List<Site>();
                    // The list starts with the current site, and getAllParentsOfSite appends its
                    // ancestors after it.
                    Site currentSite = Bus.Dal.GetSiteBySiteID(siteID);
                    siteList.Add(currentSite);
                    siteList = getAllParentsOfSite(currentSite, siteList);
                    // A signed-in user gets the templates only of a site they can access; visitors who are
                    // not signed in keep them, as patientvisit.aspx opens this picker for them too.
                    if (CurrentUser != null && !Bus.UserHasAccessToSite(CurrentUser, currentSite)) siteList.Clear();
                    // A template's Type may hold either the name or its numeric code. For example,
                    // templateType=Consultation matches Type "Consultation" or "1".
                    string tempType = QtemplateType;
                    if (tempType == "Referral") tempType = "0";
                    else if (tempType == "Consultation") tempType = "1";
                    else if (tempType == "General") tempType = "2";
                    
                    // Templates from ancestor sites appear only when propagate is set. The current
                    // site's own templates appear regardless of propagate.
                    tempList = siteList.SelectMany(s => s.Templates, (s, t) => new { s, t }).Where(a => (a.t.Type == tempType || a.t.Type == QtemplateType) && (a.t.propagate || a.t.Site.SiteID == currentSite.SiteID) && (includeAllSpecialties || a.t.Specialties.Any(ts => ts.SpecialtyID == specialtyID) || a.t.isAllSpecialties))
                        .Select(a => new TemplateInfo {
                            Name = a.t.Name
                            ,Specialty = a.t.isAllSpecialties ? "All" : a.t.Specialties.Count == 0 ? "None" : a.t.Specialties.Count > 1 ? "Multiple" : a.t.Specialties.FirstOrDefault().Name
                            , UpdatedDt = a.t.UpdatedDt.ToString("MM/dd/yyyy")
                            , templateData = a.t.Body
                            , templateID = -1
                        }).ToList();
                }
                lstvTemplates.DataSource = tempList;
                lstvTemplates.DataBind();
            }
        }
        /// <summary>
        /// Walks ParentSite links recursively, appending nearest first, and returns the same list
        /// object it was given. For site C with parent B and grandparent A, a list holding [C]
        /// becomes [C, B, A]. A null site or a site with no parent returns the list unchanged.
        /// </summary>
        private IList<Site> getAllParentsOfSite(Site site, IList<Site> currentList) {
            if (site != null) {
                Site tempSite = site.ParentSite;
                if (tempSite != null) {
                    currentList.Add(tempSite);
                    return getAllParentsOfSite(tempSite, currentList);
                }
            }
            return currentList;
        }
        protected void DeleteTemplate_Click(object sender, ImageClickEventArgs e) {
            ImageButton btn = (ImageButton)sender;
            using (var u = new UnitOfWorkScope()) {
                // CommandArgument carries the templateID bound for the row.
                int templateID = int.Parse(btn.CommandArgument);
                Template temp = Bus.Dal.GetTemplateByTemplateID(templateID);
                // Deletion proceeds only for a template owned by the current user. Otherwise the
                // click does nothing and the list is not rebound.
                if (temp != null && temp.User != null && temp.User.UserID == CurrentUser.UserID) {
                    u.DbContext.Remove<Template>(temp);
                    u.SaveChanges();
                    // Rebinding inside the same scope, after SaveChanges, drops the removed row,
                    // using the filters stored in ViewState.
                    loadTemplates();
                }
            }
        }
    }
}
