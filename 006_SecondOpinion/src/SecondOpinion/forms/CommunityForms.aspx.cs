/*
 * Builds the list of draftable document types shown for one site and marks which of them already
 * have a community form, either the site's own or one propagated from an ancestor site. Page_Load
 * reads the site ID from the request and loads the site. It then gathers the site's own forms plus
 * the propagating forms of its ancestors, and pairs each draftable type with the first matching
 * form. The resulting display rows are bound to the list view; nothing is bound when the ID is
 * missing, unparseable or matches no site.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.ComponentModel.DataAnnotations;

namespace SecondOpinion.forms {
    public partial class CommunityForms : SOBasePage {

        /// <summary>
        /// -1 means no usable site ID has been read yet, and the getter retries reading the request
        /// on each access while it stays -1.
        /// </summary>
        private int _SiteID = -1;

        public int SiteID {
            get {
                if (_SiteID == -1) {
                    if (Request["SiteID"] != null) {
                        string id = Request["SiteID"].ToString();

                        // an error here means it'll stay the -1 value
                        int parsedId;
                        if (Int32.TryParse(id, out parsedId)) {
                            _SiteID = parsedId;
                        }
                    }
                }
                return _SiteID;
            }
        }

        protected void Page_Load(object sender, EventArgs e) {
            
            // Zero passes this check; only -1 or other negative IDs skip loading entirely.
            if (SiteID > -1) {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope()) {
                    Site site = unitOfWork.DbContext.Sites.Where(x => x.SiteID == SiteID).FirstOrDefault();
                    if (site != null) {
                        var commForms = GetAllSiteCommunityForms(site, unitOfWork);
                        var draftableForms = GetDraftableForms(unitOfWork);

                        var commFormDS = this.GetCommFormDisplaySet(commForms.ToList(), draftableForms.ToList());
                        lstvCommunityForms.DataSource = commFormDS;
                        lstvCommunityForms.DataBind();
                    }
                }
            }
        }

        private List<CommFormDisplaySet> GetCommFormDisplaySet(List<CommunityForm> commForms, List<DocumentType> draftableForms) {
            List<CommFormDisplaySet> returnList = new List<CommFormDisplaySet>();
            
            foreach (var draft in draftableForms) {
                // The site's own forms come first in the list, so its own form wins over an
                // inherited one with the same GUID; null marks a type with no form yet.
                CommunityForm commForm = commForms.Where(y => y.DocumentTypeGUID == draft.GUID).FirstOrDefault();
                returnList.Add(new CommFormDisplaySet(draft, commForm, SiteID));
            }
            return returnList;
        }

        private IEnumerable<DocumentType> GetDraftableForms(UnitOfWorkScope unitOfWork) {
            // Keeps one row per GUID, so only that row's isDraftable flag decides whether the type
            // is listed.
            var docTypes = unitOfWork.DbContext.DocumentTypes.GroupBy(x => x.GUID).Select(x => x.FirstOrDefault());
            return docTypes.Where(x => x.isDraftable == true);
        }

        private IEnumerable<CommunityForm> GetAllSiteCommunityForms(Site site, UnitOfWorkScope unitOfWork) {

            var parentSitesList = new List<Site>();

            parentSitesList = getAllParentsOfSite(site, parentSitesList).ToList();

            var allSiteIdsForPropagation = parentSitesList.Select(x => x.SiteID).ToList();

            List<CommunityForm> commFormsFromSite = null;
            commFormsFromSite = unitOfWork.DbContext.CommunityForms.Where(c => c.Site == null ? false : c.Site.SiteID == site.SiteID).ToList();
            // Only ancestor site IDs are searched here, so the site's own propagating forms come
            // solely from the query above.
            var fromPropagation = unitOfWork.DbContext.CommunityForms.Where(c => c.propagate == true && allSiteIdsForPropagation.Contains(c.Site.SiteID)).ToList();
            // Union drops entries the default comparer treats as equal and keeps the site's own
            // forms ahead of inherited ones.
            commFormsFromSite = commFormsFromSite.Union(fromPropagation).ToList();

            return commFormsFromSite;
        }

        /// <summary>
        /// Appends ancestors nearest first, walking ParentSite recursively: for site C under B
        /// under A it returns [B, A].
        /// </summary>
        private IList<Site> getAllParentsOfSite(Site site, IList<Site> currentList) {
            if (site != null) {
                Site parentSite = site.ParentSite;
                if (parentSite != null) {
                    currentList.Add(parentSite);
                    return getAllParentsOfSite(parentSite, currentList);
                }
            }
            return currentList;
        }

        public class CommFormDisplaySet {
            public CommFormDisplaySet(DocumentType draftableForm, CommunityForm commForm, int siteId) {
                // True when there is no form or the form belongs to this site, meaning it was not
                // inherited from an ancestor.
                var sitesMatch = (commForm == null || commForm.Site.SiteID == siteId );

                Name = draftableForm.Name;
                IsSelected = (commForm == null) ? false : true;
                PropagateToDescendants = (commForm != null) ? commForm.propagate : false;
                SiteID = siteId;
                IsNotFromPropagation = commForm == null ? true : sitesMatch;
                // -1 signals that no community form exists for this document type.
                CommFormID = commForm == null ? -1 : commForm.CommunityFormID;
                DocumentTypeGUID = draftableForm.GUID;
                // Only inherited forms get a label naming the site they came from.
                PropagateFrom = commForm == null ? "" : sitesMatch ? "" : " From: " + ReportSites.Sites.GetSiteNameAsHierarchy(commForm.Site, new UnitOfWorkScope());
            }
            public string Name { get; set; }
            public bool IsSelected { get; set; }
            public bool PropagateToDescendants { get; set; }
            public int SiteID { set; get; }
            public int CommFormID { set; get; }
            public string DocumentTypeGUID { set; get; }
            public string PropagateFrom { set; get; }
            public bool IsNotFromPropagation { set; get; }
        }
    }
}
