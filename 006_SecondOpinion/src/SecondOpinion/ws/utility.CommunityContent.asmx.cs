/*
 * Serves community forms and files, root-level patients, referrals, documents and templates to a
 * site browser, along with the URL and session helpers that the rest of the partial class uses.
 * Community content lookups start from one site, can widen to its descendant sites, and then add
 * items that ancestor sites mark as propagated, so a child site inherits its parents' shared forms
 * and files. Root lookups begin from the sites GetAllRootSites returns for the current user and
 * then narrow the results by role, ViewAttr and RestrictedSpecialist. CurrentUser is read again
 * from the session's UserID through Bus on each access, and Bus keeps its singleton in _Bus.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Services;
using SecondOpinion.DataModel;
using System.Web.Script.Serialization;
using System.ComponentModel;
using log4net;

namespace SecondOpinion.ws
{
    #region Utility Web Service
    public partial class utility : System.Web.Services.WebService
    {
        #region WebServices

        #region Set Community Form

        /// <summary>
        /// Creates, updates or deletes a community form depending on CommFormID and Include. The
        /// response first echoes the requested ID and leaves IsSuccess at its default, which is
        /// what an unauthenticated caller or a failed access check receives.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public SetCommunityFormClassResponse SetCommunityForm(SetCommunityFormClassRequest request)
        {
            SetCommunityFormClassResponse response;
            response = new SetCommunityFormClassResponse();
            response.CommFormID = request.CommFormID;
            if (UserIsAuthenticated())
            {
                using (var _unitOfWork = new UnitOfWorkScope())
                {
                    var commForm = _unitOfWork.DbContext.CommunityForms.Where(x => x.CommunityFormID == request.CommFormID).FirstOrDefault();
                    var site = _unitOfWork.DbContext.Sites.Where(x => x.SiteID == request.SiteID).FirstOrDefault();

                    // The form's own site, and the site it is set for, must be ones the user may access.
                    if ((commForm != null && (commForm.Site == null || !Bus.UserHasAccessToSite(CurrentUser, commForm.Site)))
                        || (request.Include && (site == null || !Bus.UserHasAccessToSite(CurrentUser, site))))
                    {
                        // Returns before any change is made, so a rejected call leaves the
                        // database as it was.
                        return response;
                    }

                    // A negative ID asks for a new form. The lookup above finds no form for it, so
                    // only the target site was checked. The new form is added to the context
                    // before any of its fields are set.
                    if (request.CommFormID < 0)
                    {
                        //Create new doc
                        commForm = _unitOfWork.DbContext.Create<CommunityForm>();
                        commForm.CreatedDt = DateTime.Now;
                        _unitOfWork.DbContext.Add(commForm);
                    }

                    // When Include is true the form is saved against the target site, and the key
                    // assigned by SaveChanges is returned so the client can replace the negative
                    // ID it sent. If an ID is given but no form has it, nothing is saved and
                    // IsSuccess stays false.
                    if (request.Include)
                    {
                        if (commForm != null)
                        {
                            commForm.UpdatedDt = DateTime.Now;
                            commForm.propagate = request.Propagate;

                            commForm.Site = site;
                            commForm.DocumentTypeGUID = request.DocumentTypeGUID;

                            _unitOfWork.DbContext.SaveChanges();
                            response.IsSuccess = true;
                            response.CommFormID = commForm.CommunityFormID;
                        }
                    }
                    else
                    {
                        // When Include is false the form is removed if it exists and -1 is
                        // reported as its ID. A missing form still counts as success.
                        if (commForm != null)
                        {
                            _unitOfWork.DbContext.Remove(commForm);
                        }
                        _unitOfWork.DbContext.SaveChanges();
                        response.IsSuccess = true;
                        response.CommFormID = -1;
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Collects the forms visible at a site: those on the site itself (and, with IncludeAll, on
        /// every site GetSiteSitesRecursive returns), plus any form on an ancestor of those sites
        /// whose propagate flag is true. Example: for site C under B under A, with IncludeAll off,
        /// the result is C's forms plus the propagating forms of B and A.
        /// </summary>
        private IEnumerable<CommunityForm> GetAllSiteCommunityForms(Site site, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {   
            //initialize site list
            List<Site> sites;
            if (request.IncludeAll)
            {
                sites = GetSiteSitesRecursive(site, unitOfWork, request).ToList();
            }
            else
            {
                sites = new List<Site>();
            }
            // The starting site is added after any descendants, so it is in the set whether or not
            // IncludeAll is set.
            sites.Add(site);

            var sitesArr = sites.ToArray();

            IEnumerable<CommunityForm> commForms = null;
            // Loads every community form into memory, then keeps those whose site ID matches one
            // in sitesArr.
            commForms = unitOfWork.DbContext.CommunityForms.ToList().Where(c => sitesArr.Any(s => s.SiteID == c.Site.SiteID));


            // Each call appends the ancestors of one site, nearest parent first, to the running
            // list. Sites that share ancestors add those ancestors more than once.
            IList<Site> parentsOfArr = new List<Site>();
            foreach (Site s in sitesArr)
            {
                parentsOfArr = getAllParentsOfSite(s, parentsOfArr).ToList();
            }

            // Pairs each ancestor with its own forms and keeps only the propagating forms actually
            // owned by that ancestor. Union then drops entries already present under
            // CommunityForm's default equality, which covers the repeats from shared ancestors.
            commForms = commForms.Union(parentsOfArr.SelectMany(s => s.CommunityForms, (s, c) => new { s, c }).Where(a => a.c.propagate == true && a.c.Site.SiteID == a.s.SiteID).Select(a => a.c).ToList());

            return commForms;
        }


        /// <summary>
        /// Applies the same site, descendant and propagating-ancestor rule as
        /// GetAllSiteCommunityForms, but to community files. Unlike that method, it is public.
        /// </summary>
        public IEnumerable<CommunityFile> GetAllSiteCommunityFiles(Site site, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {   
            //initialize site list
            List<Site> sites;
            if (request.IncludeAll)
            {
                sites = GetSiteSitesRecursive(site, unitOfWork, request).ToList();
            }
            else
            {
                sites = new List<Site>();
            }
            sites.Add(site);

            var sitesArr = sites.ToArray();

            IEnumerable<CommunityFile> commFiles = null;
            commFiles = unitOfWork.DbContext.CommunityFiles.ToList().Where(c => sitesArr.Any(s => s.SiteID == c.Site.SiteID));


            IList<Site> parentsOfArr = new List<Site>();
            foreach (Site s in sitesArr)
            {
                parentsOfArr = getAllParentsOfSite(s, parentsOfArr).ToList();
            }

            commFiles = commFiles.Union(parentsOfArr.SelectMany(s => s.CommunityFiles, (s, c) => new { s, c }).Where(a => a.c.propagate == true && a.c.Site.SiteID == a.s.SiteID).Select(a => a.c).ToList());

            return commFiles;
        }        

        /// <summary>
        /// Walks ParentSite links upward, appending each ancestor to currentList and returning that
        /// same list. A null site or a site with no parent returns the list unchanged. Example: for
        /// C with parent B and grandparent A, an empty list becomes [B, A].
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
        
        /// <summary>
        /// Returns the files visible at the site that share the container name of the file whose ID
        /// is request.ParentObjectID, sorted by Description. Files with no container name are left
        /// out.
        /// </summary>
        private ObjectInfo[] GetSiteCommunityFilesInContainer(Site site, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {
            var files = GetAllSiteCommunityFiles(site, unitOfWork, request);
            var commFileInfo = unitOfWork.DbContext.CommunityFiles.Where(x => x.CommunityFileID == request.ParentObjectID).FirstOrDefault();

            files = files.Where(x => x.ContainerName != null && x.ContainerName == commFileInfo.ContainerName);
            files = files.OrderBy(x => x.Description).ToList();
            return files.Select(x => new ObjectInfo(x)).ToArray();
        }
        
        /// <summary>
        /// Builds the top-level listing. Each file without a container becomes its own entry, and
        /// each distinct container name becomes one container entry, represented by the first
        /// visible file that carries that name. Example: file a (no container), b and c in X, and d
        /// in Y give entries a, X (via b) and Y (via d), with lone files listed first.
        /// </summary>
        private ObjectInfo[] GetSiteCommunityFiles(Site site, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {
            IEnumerable<CommunityFile> files = GetAllSiteCommunityFiles(site, unitOfWork, request);

            var containerFiles = files.Where(x => x.ContainerName != null).ToList();

            var containers = containerFiles.GroupBy(x => x.ContainerName).ToList();

            var loneFiles = files.Where(x => x.ContainerName == null).ToList();

            var communityFiles = loneFiles.Select(t => new ObjectInfo(t)).ToList();

            foreach (var grp in containers)
            {
                CommunityFileContainer container = new CommunityFileContainer();
                container.CommunityFile = files.Where(x => x.ContainerName == grp.Key).FirstOrDefault();
                if (container.CommunityFile != null)
                {
                    communityFiles.Add(new ObjectInfo(container));
                }
            }

            return communityFiles.ToArray();
        }

        #region Get System Root Objects

        /// <summary>
        /// Gathers community files on every root site of the current user, plus propagating files
        /// on the ancestors of those sites. It opens its own unit of work instead of using a
        /// caller's.
        /// </summary>
        private IEnumerable<CommunityFile> GetAllRootCommunityFiles(bool includeAll)
        {   
            var sites = GetAllRootSites(CurrentUser, includeAll).ToArray();
            IEnumerable<CommunityFile> commFiles = null;

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                commFiles = unitOfWork.DbContext.CommunityFiles.ToList().Where(c => sites.Any(s => s.SiteID == c.Site.SiteID));
            
                IList<Site> parentsOfArr = new List<Site>();
                foreach (Site s in sites)
                {
                    parentsOfArr = getAllParentsOfSite(s, parentsOfArr).ToList();
                }

                commFiles = commFiles.Union(parentsOfArr.SelectMany(s => s.CommunityFiles, (s, c) => new { s, c }).Where(a => a.c.propagate == true && a.c.Site.SiteID == a.s.SiteID).Select(a => a.c).ToList());
            }

            return commFiles;
        }
                
        private ObjectInfo[] GetRootCommunityFiles(UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {
            // The filter is optional. With no filter, every root file is returned.
            var files = GetAllRootCommunityFiles(request.IncludeAll);

            IEnumerable<ObjectInfo> communityFiles = null;
            if (request.Filter != null)
            {
                DateTime dateRangeStart;
                bool isDtStartValid = DateTime.TryParse(request.Filter.DateRangeStart, out dateRangeStart);
                DateTime dateRangeEnd;
                bool isDtEndValid = DateTime.TryParse(request.Filter.DateRangeEnd,out dateRangeEnd);

                // The text search ignores case on Description and also matches the numeric ID as a
                // substring, so searching for 12 matches file 312.
                if (!string.IsNullOrEmpty(request.Filter.ContainsText))
                {
                    string searchText = request.Filter.ContainsText.ToLower();
                    files = files.Where(c => c.Description.ToLower().Contains(searchText) ||                                        
                                        c.CommunityFileID.ToString().Contains(searchText));
                }
                   
                if (isDtEndValid)
                {
                    files = files.Where(t => t.CreatedDt.Date <= dateRangeEnd.Date);
                }
                else if (isDtStartValid)
                {
                    files = files.Where(t => t.CreatedDt.Date >= dateRangeStart.Date);
                }
            }

            communityFiles = files.Select(c => new ObjectInfo(c));

            return communityFiles.ToArray();
        }

        /// <summary>
        /// Unions the recursive patient listings of every root site, then narrows them for users
        /// whose Roles string is not exactly one of the three admin roles.
        /// </summary>
        private ObjectInfo[] GetRootPatients(UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {
            var sites = GetAllRootSites(CurrentUser, request.IncludeAll);

            IEnumerable<Patient> patients = new List<Patient>();
            foreach (Site site in sites)
            {
                IEnumerable<Patient> p = GetSitePatientsRecursive(site, unitOfWork, request);
                // Union also removes patients reached through more than one root site.
                if(p.Count()>0)patients = patients.Union(p);
            }

            if (CurrentUser.Roles != "serviceadmin" &&  CurrentUser.Roles != "supersiteadmin" && CurrentUser.Roles != "siteadmin")
            {
                // A non-admin without ViewAttr sees only patients they authored.
                if(!CurrentUser.ViewAttr)
                {
                    patients = patients.ToList().Where(p => p.Author.UserID == CurrentUser.UserID).ToList();
                }
                else
                {
                    List<Specialty> currentUserSpecialties = new List<Specialty>();
                    // With ViewAttr, a restricted specialist sees only patients who have at least
                    // one referral in one of their specialties, and isAllSpecialties widens that
                    // to every specialty. Single requires exactly one Doctor row for the user and
                    // throws otherwise. Users with ViewAttr who are not restricted keep the whole
                    // list.
                    if (CurrentUser.RestrictedSpecialist)
                    {
                        var doctor = unitOfWork.DbContext.Doctors.Where(d => d.User.UserID == CurrentUser.UserID).Single();
                        bool isAllSpecialties = doctor.isAllSpecialties;
                        currentUserSpecialties = unitOfWork.DbContext.Specialties.Where(s => isAllSpecialties || s.Doctors.Any(sd => sd.User.UserID == CurrentUser.UserID)).ToList();
                    }
                    patients = patients.ToList().Where(p => CurrentUser.RestrictedSpecialist ? currentUserSpecialties.Any(s => p.Referrals.Any(r => r.Specialty != null && r.Specialty.SpecialtyID == s.SpecialtyID)) : true).ToList();
                }                
            }

            return patients.Select(p => new ObjectInfo(p)).ToArray();
        }

        /// <summary>
        /// Unions referrals across the root sites. A non-admin without ViewAttr keeps only the
        /// referrals they authored.
        /// </summary>
        private ObjectInfo[] GetRootReferrals(UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {
            var sites = GetAllRootSites(CurrentUser, request.IncludeAll);            

            IEnumerable<Referral> referrals = new List<Referral>();
            foreach (Site site in sites)
            {
                IEnumerable<Referral> r = GetSiteReferralsRecursive(site, unitOfWork, request);

                if (r.Count() > 0) referrals = referrals.Union(r);
            }

            if (CurrentUser.Roles != "serviceadmin" && CurrentUser.Roles != "supersiteadmin" && CurrentUser.Roles != "siteadmin")
            {
                if (!CurrentUser.ViewAttr)
                {
                    referrals = referrals.ToList().Where(r => r.Author.UserID == CurrentUser.UserID).ToList();
                }
            }

            // This RestrictedSpecialist filter sits outside the role check, so it applies to
            // admins too: such a user keeps only referrals whose specialty lists them among its
            // doctors.
            return referrals.Where(r => CurrentUser.RestrictedSpecialist ? r.Specialty.Doctors.Any(d => d.User.UserID == CurrentUser.UserID) : true).Select(r => new ObjectInfo(r)).ToArray();
        }

        /// <summary>
        /// Returns the templates from Bus.Dal whose site ID matches one of the current user's root
        /// sites. The Where is deferred, so the filter runs when the caller enumerates the result.
        /// </summary>
        private IEnumerable<Template> GetAllRootTemplates(bool includeAll)
        {
            var sites = GetAllRootSites(CurrentUser, includeAll).ToArray();
            IEnumerable<Template> templates = null;

            templates = Bus.Dal.GetTemplates().Where(t => sites.Any(s => s.SiteID == t.Site.SiteID));

            return templates;
        }

        /// <summary>
        /// Lists a patient's documents, optionally narrowed by a text and date filter. For
        /// non-admins without ViewAttr, the list is then limited to documents they authored.
        /// </summary>
        [WebMethod(EnableSession=true)]
        private ObjectInfo[] GetAllPatientDocuments(Patient patient, ObjectFilter filter)
        {
            // Ordering by creation time and then by DocumentID keeps the order fixed even when
            // several documents share a timestamp.
            var orderedDocuments = patient.Documents.OrderBy(d => d.CreatedDt).ThenBy(d=>d.DocumentID);
            IEnumerable<Document> documents = null;
            if (filter != null)
            {
                DateTime dateRangeStart;
                bool isDtStartValid = DateTime.TryParse(filter.DateRangeStart, out dateRangeStart);
                DateTime dateRangeEnd;
                bool isDtEndValid = DateTime.TryParse(filter.DateRangeEnd, out dateRangeEnd);

                if (!string.IsNullOrEmpty(filter.ContainsText))
                {
                    string searchText = filter.ContainsText.ToLower();
                    int startConsultationSearchId = 0;
                    int.TryParse(searchText, out startConsultationSearchId);
                    List<Consultation> consultations = new List<Consultation>();

                    using (var unitOfWork = new UnitOfWorkScope())
                    {
                        // Consultations are matched by ID substring after all of them are loaded
                        // into memory. A document matches when one of those consultations points
                        // to it.
                        consultations = unitOfWork.DbContext.Consultations.ToList().Where(c => c.ConsultationID.ToString().Contains(searchText)).ToList();
                    }
                    
                    
                    // A document matches if the text appears in its title, its signatory's or
                    // patient's last name, its author's full name, or if a matching consultation
                    // points to it.
                    documents = orderedDocuments.Where(d =>
                                        d.Description.ToLower().Contains(searchText) || //Title matches search text
                                        (d.Signatory != null && d.Signatory.LastName.ToLower().Contains(searchText)) ||
                                        (d.Patient != null && d.Patient.LastName.ToLower().Contains(searchText)) ||
                                        (d.Author != null && (d.Author.FirstName + " " + d.Author.LastName).ToLower().Contains(searchText)) ||
                                        (consultations!=null && consultations.Any(c=>c.Document != null && c.Document.DocumentID==d.DocumentID))
                                        );
                }

                    
                // The date filter builds on the text results when there are any, otherwise on the
                // full ordered list.
                if (isDtEndValid)
                {
                    documents = (documents ?? orderedDocuments).Where(d => d.CreatedDt.Date <= dateRangeEnd.Date);
                }
                else if (isDtStartValid)
                {
                    documents = (documents ?? orderedDocuments).Where(d => d.CreatedDt.Date >= dateRangeStart.Date);
                }

        }

            // With no filter, or a filter that has neither text nor a parsable date, the full
            // ordered list is used.
            if (documents == null)
            {
                documents = orderedDocuments;
            }

            if (CurrentUser.Roles != "serviceadmin" && CurrentUser.Roles != "supersiteadmin" && CurrentUser.Roles != "siteadmin")
            {
                if (!CurrentUser.ViewAttr)
                {
                    documents = documents.ToList().Where(r => r.Author.UserID == CurrentUser.UserID).ToList();
                }
            }

            return documents.Select(d => new ObjectInfo(d)).ToArray();
        }
        #endregion

        #endregion
        
        #endregion

        #region helper methods

        /// <summary>
        /// Two document types, identified by GUID, link straight to their FileName, and the second
        /// adds the patient's OEMRpid as a pid parameter. Other types open their view page:
        /// ViewPageName Viewer.aspx with ID 42 gives ~/forms/Viewer.aspx?id=42. Null means the
        /// document has no view page.
        /// </summary>
        private static string GetDocumentUrl(Document document)
        {
            if (document.DocumentType != null && document.DocumentType.GUID == "003716b3-6ca5-4619-a86a-ce8eaef24fc1")
            {
                return document.FileName;
            }
            else if (document.DocumentType != null && document.DocumentType.GUID == "f307ca42-f411-4bdc-97f1-5af9f5403d1c") //oemr
            {
                return document.FileName + "&pid=" + document.Patient.OEMRpid.ToString();
            }

            if (document.DocumentType == null || string.IsNullOrEmpty(document.DocumentType.ViewPageName))
                return null;

            return "~/forms/" + document.DocumentType.ViewPageName + "?id=" + document.DocumentID;
        }

        /// <summary>
        /// Chooses an icon or thumbnail URL. When FileName cannot be parsed or has no extension,
        /// the type's LargeIcon is used, or a generic icon if the document has no type; an empty
        /// LargeIcon falls through to the checks below. One GUID-identified type always uses its
        /// LargeIcon, and everything else gets a thumbnail from documenthandler.ashx with size=t.
        /// </summary>
        private static string GetImageUrl(Document document)
        {
            //first see if image by extension exists
            FileInfo file = new FileInfo("no.no");
            bool failedParsing = false;
            try
            {
                file = new FileInfo(document.FileName);
                if (String.IsNullOrEmpty(file.Extension))
                {
                    failedParsing = true;
                }
            }
            catch (Exception e)
            {
                failedParsing = true;
            }

            if (failedParsing)
            {
                if (document.DocumentType == null)
                    return "~/images/File-Generic.png";

                if (document.DocumentType.LargeIcon != string.Empty)
                    return "~/images/" + document.DocumentType.LargeIcon;
            }

            if (document.DocumentType != null && document.DocumentType.GUID == "36ede044-4bf0-4e83-99d3-587e760df89a")
            {
                return "~/images/" + document.DocumentType.LargeIcon;
            }

            return "~/documenthandler.ashx?did=" + document.DocumentID + "&size=t";
        }

        /// <summary>
        /// Shortens a name to at most 30 characters with ellipses, using the shared utility.
        /// </summary>
        private static string TruncateName(string name)
        {
            return LanraZo.Util.Util.TruncateStringWithEllipses(name, 30);
        }

        #endregion

        #region properties

        /// <summary>
        /// Stores the SecondOpinionBus singleton in _Bus on first use and reuses it after that.
        /// </summary>
        private ISecondOpinionBus Bus
        {
            get
            {
                if (_Bus == null)
                    _Bus = SecondOpinionBus.Instance;
                return _Bus;
            }
        }

        /// <summary>
        /// Returns the current user.
        /// </summary>
        private User CurrentUser
        {
            // Each read looks the user up again through Bus.Dal from the session's UserID, so
            // repeated reads mean repeated lookups. When the session has no UserID, the result is
            // null.
            get
            {
                if (Session["UserID"] != null)
                {
                    int userId = Convert.ToInt32(Session["UserID"]);

                    return Bus.Dal.GetUserByUserID(userId);
                }
                return null;
            }
        }
        #endregion


        /// <summary>
        /// Turns app-relative paths into absolute ones. Null stays null, anything containing :// is
        /// returned as it is, and a leading ~ is expanded by VirtualPathUtility.ToAbsolute: with
        /// the app at /app, ~/images/a.png becomes /app/images/a.png. Any other string passes
        /// through unchanged.
        /// </summary>
        private static string ResolveUrl(string originalUrl)
        {
            if (originalUrl == null)
                return null;

            // *** Absolute path - just return
            if (originalUrl.IndexOf("://") != -1)
                return originalUrl;

            // *** Fix up image path for ~ root app dir directory
            if (originalUrl.StartsWith("~"))
            {
                return System.Web.VirtualPathUtility.ToAbsolute(originalUrl);
            }

            return originalUrl;
        }


        /// <summary>
        /// Reports whether the user identity of the current request, obtained through
        /// HttpContextFactory, is authenticated. It is also exposed as a web method.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool UserIsAuthenticated()
        {
            return HttpContextFactory.Current.User.Identity.IsAuthenticated;
        }
    }
    #endregion


 
}
