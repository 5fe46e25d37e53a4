/*
 * Serves AJAX calls that save review-session settings, and provides the private helpers the
 * service's content-browsing methods use to list and locate patients, referrals, documents and
 * sites. The listing helpers each build a document set and, for the patient helpers, a referral
 * set. They narrow the sets by share visibility, free-text search, date range, specialty and the
 * caller's role, then wrap each item in an ObjectInfo, with documents placed ahead of referrals.
 * buildBreadCrumb walks upward from the deepest object to a Root or Shares entry, adding an
 * ObjectPathInfo entry for each level to produce a navigation path. The single-object getters load
 * by ID and throw when the object is missing, and some also throw when the caller lacks patient
 * access. Failures in web methods are caught and flattened into an error array on the response
 * instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using LanraZo;
using LanraZo.Web;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using DravoFen;
using log4net;
using S3DSEncDec;


namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        #region AJAX

        /// <summary>
        /// Stores the caller's review-session settings. Session state is enabled on this method.
        /// Errors never escape: they come back in the response with HasError set.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public WebServiceResponse SetReviewSessionSettings(ReviewSessionSettingsDTO settings)
        {
            // The response is created before the try block, so the catch can always fill in its
            // error fields.
            GetReviewSessionSettingsClassResponse resp = new GetReviewSessionSettingsClassResponse();
            try
            {
                // Authentication is checked before the null test. An anonymous caller therefore
                // gets the authentication message even when settings is also missing.
                if (!UserIsAuthenticated()) throw new ApplicationException("User is not authenticated.");
                if (settings == null) throw new ArgumentNullException("settings", "The parameter is required.");

                // Nothing is copied or validated beyond the null check; the DTO is stored as
                // received.
                CurrentReviewSessionSettings = settings;
            }
            catch (Exception exc)
            {
                // An exception that wraps another one yields one error entry for each level of the
                // chain.
                resp.HasError = true;
                resp.Errors = GetWebServiceErrors(exc);
            }
            return resp;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Flattens an exception chain into one entry per exception, outermost first. For example,
        /// an ApplicationException wrapping an IOException gives two entries: the
        /// ApplicationException first, then the IOException. A null input gives an empty array.
        /// </summary>
        private WebServiceError[] GetWebServiceErrors(Exception ex)
        {
            List<WebServiceError> errors = new List<WebServiceError>();
            // The loop follows InnerException until it reaches null, so the depth of the chain
            // sets the number of entries.
            while (ex != null)
            {
                WebServiceError error = new WebServiceError();
                error.Source = ex.Source;
                error.Message = ex.Message;

                errors.Add(error);

                ex = ex.InnerException;
            }
            return errors.ToArray();
        }

        /// <summary>
        /// Builds a breadcrumb from the deepest object upward. Each level is inserted at index 0,
        /// so the finished list reads top-down. It recurses through site.ParentSite, reusing the
        /// same list, until no site is left, then adds Root, or Shares plus the share, at the
        /// front. Trace, not a share: referral R of patient P in site S, whose parent T has no
        /// parent. R gives [R]; P gives [P,R] and sets site to S; S gives [S,P,R]; T gives
        /// [T,S,P,R]; the final call, with a null site, gives [Root,T,S,P,R].
        /// </summary>
        private List<ObjectPathInfo> buildBreadCrumb(Site site, Patient patient, Referral referral, Share share, CommunityFileContainer cFileContainer, GetObjectContentsRequest request, List<ObjectPathInfo> bcItems = null)
        {
            if (bcItems == null)
            {
                bcItems = new List<ObjectPathInfo>();
            }

            // A community file container replaces the caller's site with the file's own site, so
            // the path continues from there.
            if (cFileContainer != null)
            {
                bcItems.Insert(0, new ObjectPathInfo { ObjectID = cFileContainer.CommunityFile.CommunityFileID, ObjectIDType = "CommunityFileContainer", Name = TruncateName(cFileContainer.CommunityFile.ContainerName) });
                site = cFileContainer.CommunityFile.Site;
            }

            // The referral entry is named by its creation date in long date format, because the
            // referral has no name of its own here.
            if (referral != null)
            {
                bcItems.Insert(0, new ObjectPathInfo { ObjectID = referral.ReferralID, ObjectIDType = "Referral", Name = TruncateName(referral.CreatedDt.ToString("D")) });
                // In share mode the patient is taken from the share's patient list rather than
                // from the referral. It can be null when the share does not list the referral's
                // patient, and then no patient entry is added.
                if (request.isShare)
                    patient = share.Patients.Where(p => p.Referrals.Where(r => r.ReferralID == referral.ReferralID).Any()).FirstOrDefault();
                else
                    patient = referral.Patient;
            }

            // A patient entry is added only while no site is known yet. When a community file
            // container has already set the site, no patient entry is added.
            if (patient != null && site == null)
            {
                bcItems.Insert(0, new ObjectPathInfo { ObjectID = patient.PatientID, ObjectIDType = "Patient", Name = patient.FirstName + " " + patient.LastName + " (" + patient.VisibleID + ")" });

                // In share mode the patient's site is deliberately not followed. The path then
                // ends at the share entries rather than climbing the site tree.
                if (!request.isShare)
                    site = patient.Site;
            }

            // A null site ends the recursion. This is reached either at the top of the site tree
            // or directly when there was no site to start from.
            if (site == null)
            {
                if (request.isShare)
                {
                    bcItems.Insert(0, new ObjectPathInfo { ObjectID = 0, ObjectIDType = "Share", Name = "Shares" });

                    if (share != null)
                    {
                        // The specific share goes at index 1, just after the generic Shares entry
                        // inserted at index 0, so it sits second in the path.
                        bcItems.Insert(1, new ObjectPathInfo { ObjectID = share.ShareID, ObjectIDType = "Share", Name = share.Name });
                    }
                }
                else
                {
                    bcItems.Insert(0, new ObjectPathInfo { ObjectID = 0, ObjectIDType = "Root", Name = "Root" });
                }

                return bcItems;
            }
            else
            {
                // A site the user cannot access is left out of the path. The climb still continues
                // to its parent, so accessible ancestors still appear.
                if (Bus.UserHasAccessToSite(CurrentUser, site, true))
                {
                    bcItems.Insert(0, new ObjectPathInfo { ObjectID = site.SiteID, ObjectIDType = "Site", Name = site.Name });
                }

                // Patient, referral and container are passed as null, so the recursive call adds
                // only site entries and the final Root or Shares entry.
                return buildBreadCrumb(site.ParentSite, null, null, share, null, request, bcItems);
            }
        }

        /// <summary>
        /// Loads a document and enforces access through the document's patient. A missing ID throws
        /// ArgumentOutOfRangeException; a denied patient throws ApplicationException.
        /// </summary>
        private Document GetDocument(int documentID)
        {
            Document doc = Bus.Dal.GetDocumentByDocumentID(documentID);
            if (doc == null) throw new ArgumentOutOfRangeException("documentID", "Cannot find document ID " + documentID);
            if (!Bus.UserHasAccessToPatient(CurrentUser, doc.Patient)) throw new ApplicationException("You do not have permission to access document ID " + documentID);
            return doc;
        }

        /// <summary>
        /// Returns a referral's documents, ordered by creation time and then ID, for the non-share
        /// view. The optional text and date filters apply, and callers outside the three admin
        /// roles who lack ViewAttr see only documents they authored.
        /// </summary>
        private ObjectInfo[] GetReferralContent(Referral referral, UnitOfWorkScope unitOfWork, ObjectFilter filter)
        {
            // A document is hidden only when both conditions hold: its file name ends in .p7m or
            // .p7s (case-insensitive), and its type name equals the resource string
            // "electronicSignature". A .p7s file of any other type stays visible.
            IEnumerable<Document> documents = referral.Documents
                .Where(d => !( ( d.FileName != null && ( d.FileName.ToLower().EndsWith(".p7m") || d.FileName.ToLower().EndsWith(".p7s") ) ) && d.DocumentType.Name == StaticStringResource.Get("electronicSignature") ) )
                .OrderBy(d => d.CreatedDt)
                .ThenBy(d => d.DocumentID);

            // A null filter skips every text and date condition, and the full set is returned,
            // subject only to the role check below.
            if (filter != null)
            {
                Func<Document, bool> endFilter = null;
                Func<Document, bool> startFilter = null;
                DateTime dateRangeStart;
                DateTime dateRangeEnd;

                // TryParse leaves the DateTime at DateTime.MinValue when parsing fails. So when
                // only the end date parses, the start bound used below still admits everything
                // before the end.
                bool hasDateRangeStart = DateTime.TryParse(filter.DateRangeStart, out dateRangeStart);
                bool hasDateRangeEnd = DateTime.TryParse(filter.DateRangeEnd, out dateRangeEnd);

                // The search is case-insensitive because both sides are lowercased. Of the
                // document fields, only Description is null-coalesced; Suggestion, the file name,
                // author names and type name are read directly.
                if (!string.IsNullOrEmpty(filter.ContainsText))
                {
                    string searchText = filter.ContainsText.ToLower();

                    documents = documents.Where(d =>
                               d.FileName.ToLower().Contains(searchText)
                        || (d.Description ?? "").ToLower().Contains(searchText)
                        || d.Author.FirstName.ToLower().Contains(searchText)
                        || d.Author.LastName.ToLower().Contains(searchText)
                        || d.DocumentType.Name.ToLower().Contains(searchText)
                        || d.Suggestion.ToLower().Contains(searchText)
                        || d.Comments.Where(c => c.IsCurrent).Any(c => c.Author.FirstName.ToLower().Contains(searchText) || c.Author.LastName.ToLower().Contains(searchText) || c.Content.ToLower().Contains(searchText)));
                }

                // A parsed end date takes priority and applies both bounds, inclusively. An end
                // date given without a time parses to midnight, so documents created later that
                // day fall outside the range.
                if (hasDateRangeEnd)
                {
                    endFilter = d => d.CreatedDt >= dateRangeStart && d.CreatedDt <= dateRangeEnd;
                    documents = documents.Where(endFilter);
                }
                else if (hasDateRangeStart)
                {
                    // This branch runs only when the end date failed to parse but the start date
                    // parsed, giving an open-ended range from the start date on.
                    startFilter = d => d.CreatedDt >= dateRangeStart;
                    documents = documents.Where(startFilter);
                }
            }

            // Roles is compared as a whole string. A user whose role is exactly one of these three
            // skips the restriction entirely.
            if (CurrentUser.Roles != "serviceadmin" && CurrentUser.Roles != "supersiteadmin" && CurrentUser.Roles != "siteadmin")
            {
                if (!CurrentUser.ViewAttr)
                {
                    // Without ViewAttr, a non-admin user sees only documents they authored. The
                    // set is materialized with ToList before this in-memory check.
                    documents = documents.ToList().Where(d => d.Author.UserID == CurrentUser.UserID);
                }
            }

            // The final ordering by creation time, then by document ID, fixes the order the client
            // receives.
            return documents
                .OrderBy(d => d.CreatedDt)
                .ThenBy(d => d.DocumentID)
                .Select(d => new ObjectInfo(d))
                .ToArray();
        }

        /// <summary>
        /// Returns a referral's documents as seen through a share. The same signature-file
        /// exclusion and filters as GetReferralContent apply, but the role check does not and the
        /// result is not sorted. All documents are visible when the referral, its patient, or a
        /// site holding the patient (or an ancestor of that site) is shared; otherwise only
        /// publicly viewable documents remain.
        /// </summary>
        private IEnumerable<Document> GetReferralShareContent(Referral referral, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request, Share share)
        {
            // The query is narrowed by referral ID in the database and then materialized. The
            // signature-file exclusion and every later filter run in memory on that list.
            IList<Document> documents = unitOfWork.DbContext.Documents
                .Where(d=> d.Referral.ReferralID == referral.ReferralID)
                .ToList()
                .Where(d => !((d.FileName != null && (d.FileName.ToLower().EndsWith(".p7m") || d.FileName.ToLower().EndsWith(".p7s"))) && d.DocumentType.Name == StaticStringResource.Get("electronicSignature")))
                .ToList(); 

            // Validate patient has been shared 
            bool hasPatientReferral = share.Referrals.Any(r => r.ReferralID == referral.ReferralID);
            // The rules are checked from most specific to least: a directly shared referral, then
            // a shared patient, then the share's site trees.
            if (!hasPatientReferral)
            {
                bool sharedPatient = share.Patients.Any(p => p.PatientID == referral.Patient.PatientID);
                if (!sharedPatient)
                {
                    // Check if sites are shared that contian patient
                    IList<Site> sites = share.Sites.ToList();

                    // foreach evaluates the list once, so only the originally shared sites are
                    // expanded. Reassigning `sites` inside the loop does not change what is
                    // iterated. getSitesRecursive already returns every descendant, so nothing is
                    // missed.
                    foreach (Site s in sites)
                    {
                        sites = sites.Union(getSitesRecursive(s)).ToList();
                    }

                    // The patient's site must be a shared site or one of their descendants.
                    // Otherwise the referral's documents are cut down to the public ones.
                    if (!sites.Any(s => s.SiteID == referral.Patient.Site.SiteID))
                    {
                        // isPublicViewable is the only thing that lets a document through when
                        // nothing about the referral or its patient is shared.
                        documents = documents.Where(d => d.isPublicViewable).ToList();
                    }
                }
            }

            // Apply filters
            if (request.Filter != null)
            {
                Func<Document, bool> endFilter = null;
                Func<Document, bool> startFilter = null;
                DateTime dateRangeStart;
                DateTime dateRangeEnd;

                bool hasDateRangeStart = DateTime.TryParse(request.Filter.DateRangeStart, out dateRangeStart);
                bool hasDateRangeEnd = DateTime.TryParse(request.Filter.DateRangeEnd, out dateRangeEnd);

                if (!string.IsNullOrEmpty(request.Filter.ContainsText))
                {
                    string searchText = request.Filter.ContainsText.ToLower();

                    documents = documents.Where(d => 
                               d.FileName.ToLower().Contains(searchText)
                        || (d.Description ?? "").ToLower().Contains(searchText)
                        || d.Author.FirstName.ToLower().Contains(searchText)
                        || d.Author.LastName.ToLower().Contains(searchText)
                        || d.DocumentType.Name.ToLower().Contains(searchText)
                        || d.Suggestion.ToLower().Contains(searchText)
                        || d.Comments.Where(c => c.IsCurrent).Any(c => c.Author.FirstName.ToLower().Contains(searchText) || c.Author.LastName.ToLower().Contains(searchText) || c.Content.ToLower().Contains(searchText))
                        ).ToList();
                }

                // The date rules match GetReferralContent: a parsed end applies both inclusive
                // bounds, and a failed start parse leaves DateTime.MinValue as the lower bound.
                if (hasDateRangeEnd)
                {
                    endFilter = d => d.CreatedDt >= dateRangeStart && d.CreatedDt <= dateRangeEnd;
                    documents = documents.Where(endFilter).ToList();
                }
                else if (hasDateRangeStart)
                {
                    startFilter = d => d.CreatedDt >= dateRangeStart;
                    documents = documents.Where(startFilter).ToList();
                }
            }

            IEnumerable<Document> childIeDocuments = documents.ToList();

            return childIeDocuments;
        }

        /// <summary>
        /// Collects every descendant of a site, not including the site itself, with Union removing
        /// duplicates. Example: if A has children B and C, and B has child D, the result for A is
        /// B, C and D. A site with no children gives an empty list.
        /// </summary>
        private IList<Site> getSitesRecursive(Site site)
        {
            IList<Site> siteReturn = new List<Site>();
            // Direct children are added first; the loop below then adds each child's own
            // descendants depth-first.
            siteReturn = siteReturn.Union(site.Sites).ToList();

            if (site.Sites.Count() > 0)
            {
                foreach (Site childSite in site.Sites)
                {
                    siteReturn = siteReturn.Union(getSitesRecursive(childSite)).ToList();
                }
            }
            
            return siteReturn;
        }

        /// <summary>
        /// Lists a patient's share-visible content as documents followed by referrals. When the
        /// patient or a site containing them is shared, all of the patient's documents not tied to
        /// a referral are loaded from the database, together with all of their referrals. Otherwise
        /// only the share's own documents and referrals for this patient are used. In Documents
        /// view mode, referrals are replaced by their visible documents.
        /// </summary>
        private ObjectInfo[] GetPatientShareContent(Patient patient, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request, Share share)
        {
            IList<Document> documents = new List<Document>();
            IList<Referral> referrals = new List<Referral>();


            // Validate current patient has been shared
            bool sharedPatient = share.Patients.Any(p => p.PatientID == patient.PatientID);
            // The shared-site check mirrors the one in GetReferralShareContent: shared sites plus
            // all their descendants must include the patient's site.
            if (!sharedPatient)
            {
                // Check if sites are shared that contian patient
                IList<Site> sites = share.Sites.ToList();

                // As in GetReferralShareContent, the loop walks only the sites originally in the
                // share, and getSitesRecursive supplies the deeper levels.
                foreach (Site s in sites)
                {
                    sites = sites.Union(getSitesRecursive(s)).ToList();
                }

                sharedPatient = sites.Any(s => s.SiteID == patient.Site.SiteID);
            }

            // A shared patient exposes every document not attached to a referral. Documents that
            // belong to referrals come in only through the Documents view expansion below.
            if (sharedPatient)
            {
                documents = unitOfWork.DbContext.Documents
                    .Where(d => d.Patient.PatientID == patient.PatientID && d.Referral == null)
                    .ToList();
                referrals = unitOfWork.DbContext.Referrals
                    .Where(r => r.Patient.PatientID == patient.PatientID)
                    .ToList();
            }
            else
            {
                // For a patient who is not shared, only individually shared documents that sit on
                // one of the patient's referrals are listed.
                documents = share.Documents.Where(d => d.Referral != null && d.Referral.Patient.PatientID == patient.PatientID).ToList();
                referrals = share.Referrals.Where(r => r.Patient.PatientID == patient.PatientID).ToList(); 
                // A referral counts as visible when it is shared directly or when any of its
                // documents is shared, so a shared document also brings its referral into the
                // list.
                referrals = referrals.Union(share.Documents.Where(d => d.Referral != null && d.Referral.Patient.PatientID == patient.PatientID).Select(d => d.Referral)).ToList();
            }

            // Retrieve the proper documents for the share
            if (request.CurrentViewMode == "Documents")
            {
                // Each referral's documents are fetched through GetReferralShareContent, which
                // already applies the visibility rules and the request's filters. Union drops
                // documents that were already listed.
                foreach (Referral aRef in referrals)
                {
                    documents = documents.Union(GetReferralShareContent(aRef, unitOfWork, request, share)).ToList();
                }

                // Clearing the referrals makes the Documents view return documents only; the
                // referral filters below then work on an empty list.
                referrals.Clear();
            }

            // Apply filters
            if (request.Filter != null)
            {
                Func<Document, bool> docEndFilter = null;
                Func<Document, bool> docStartFilter = null;
                Func<Referral, bool> refEndFilter = null;
                Func<Referral, bool> refStartFilter = null;

                DateTime dateRangeStart;
                DateTime dateRangeEnd;

                bool hasDateRangeStart = DateTime.TryParse(request.Filter.DateRangeStart, out dateRangeStart);
                bool hasDateRangeEnd = DateTime.TryParse(request.Filter.DateRangeEnd, out dateRangeEnd);

                // Documents expanded from referrals pass through the same text and date filters a
                // second time here. The result does not change, because the filters are identical.
                if (!string.IsNullOrEmpty(request.Filter.ContainsText))
                {
                    string searchText = request.Filter.ContainsText.ToLower();

                    documents = documents.Where(d =>
                               d.FileName.ToLower().Contains(searchText)
                        || (d.Description ?? "").ToLower().Contains(searchText)
                        || d.Author.FirstName.ToLower().Contains(searchText)
                        || d.Author.LastName.ToLower().Contains(searchText)
                        || d.DocumentType.Name.ToLower().Contains(searchText)
                        || d.Suggestion.ToLower().Contains(searchText)
                        || d.Comments.Where(c => c.IsCurrent).Any(c => c.Author.FirstName.ToLower().Contains(searchText) || c.Author.LastName.ToLower().Contains(searchText) || c.Content.ToLower().Contains(searchText))
                        ).ToList();

                    // The referral search covers the summary, author, the history and exam fields,
                    // diagnoses one to ten, the specialty name and the text and authors of current
                    // comments. A null diagnosis is replaced by an empty Diagnosis so the
                    // expression can keep going.
                    referrals = referrals.Where(r =>
                        r.Summary.ToLower().Contains(searchText)
                        || r.Author.FirstName.ToLower().Contains(searchText)
                        || r.Author.LastName.ToLower().Contains(searchText)
                        || (r.ClinicalHistory ?? "").ToLower().Contains(searchText)
                        || (r.FamilyHistory ?? "").ToLower().Contains(searchText)
                        || (r.MedicalHistory ?? "").ToLower().Contains(searchText)
                        || (r.Medications ?? "").ToLower().Contains(searchText)
                        || (r.PersonalHistory ?? "").ToLower().Contains(searchText)
                        || (r.PhysicalExam ?? "").ToLower().Contains(searchText)
                        || (r.TestResults ?? "").ToLower().Contains(searchText)
                        || (r.TreatmentPlan ?? "").ToLower().Contains(searchText)
                        || (r.Diagnosis1 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                        || (r.Diagnosis2 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                        || (r.Diagnosis3 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                        || (r.Diagnosis4 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                        || (r.Diagnosis5 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                        || (r.Diagnosis6 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                        || (r.Diagnosis7 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                        || (r.Diagnosis8 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                        || (r.Diagnosis9 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                        || (r.Diagnosis10 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                        || r.Specialty.Name.ToLower().Contains(searchText)
                        || r.Comments.Where(c => c.IsCurrent).Any(c => c.Author.FirstName.ToLower().Contains(searchText) || c.Author.LastName.ToLower().Contains(searchText) || c.Content.ToLower().Contains(searchText))
                        ).ToList();
                }

                // Referrals and documents use the same date bounds, so both lists are narrowed to
                // the same window.
                if (hasDateRangeEnd)
                {
                    docEndFilter = d => d.CreatedDt >= dateRangeStart && d.CreatedDt <= dateRangeEnd;
                    refEndFilter = r => r.CreatedDt >= dateRangeStart && r.CreatedDt <= dateRangeEnd;
                    documents = documents.Where(docEndFilter).ToList();
                    referrals = referrals.Where(refEndFilter).ToList();
                }
                else if (hasDateRangeStart)
                {
                    docStartFilter = d => d.CreatedDt >= dateRangeStart;
                    refStartFilter = r => r.CreatedDt >= dateRangeStart;
                    documents = documents.Where(docStartFilter).ToList();
                    referrals = referrals.Where(refStartFilter).ToList();
                }
            }

            // Specialty Filter
            if (request.Filter != null && request.Filter.SpecialtyFilterID > 0)
            {
                // The specialty filter narrows only referrals; documents stay unaffected whatever
                // specialty is chosen.
                referrals = referrals.Where(r => ReferralMatchesSpecialtyFilter(r, request.Filter)).ToList();
            }

            IEnumerable<ObjectInfo> referralsIe = referrals.Select(r => new ObjectInfo(r));
            IEnumerable<ObjectInfo> documentsIe = documents.Select(d => new ObjectInfo(d));

            // Documents come first and referrals after. Neither list is sorted here, so each keeps
            // the order it was built in.
            return documentsIe.Concat(referralsIe).ToArray();
        }

        /// <summary>
        /// Loads a referral and enforces access through the referral's patient. A missing ID throws
        /// ArgumentOutOfRangeException; a denied patient throws ApplicationException.
        /// </summary>
        private Referral GetReferral(int referralID)
        {
            Referral referral = Bus.Dal.GetReferralByReferralID(referralID);
            if (referral == null) throw new ArgumentOutOfRangeException("referralID", "Cannot find referral ID " + referralID);
            if (!Bus.UserHasAccessToPatient(CurrentUser, referral.Patient)) throw new ApplicationException("You do not have permission to access referral ID " + referralID);
            return referral;
        }

        /// <summary>
        /// Lists a patient's referrals and stand-alone documents for the non-share view, documents
        /// first. Results come from the patient's own collections, narrowed by the optional
        /// specialty, text and date filters and by the same role rule as GetReferralContent. Unlike
        /// the share path, signature files are not excluded here.
        /// </summary>
        private ObjectInfo[] GetPatientContent(Patient patient, UnitOfWorkScope unitOfWork, ObjectFilter filter)
        {
            // For a restricted specialist, a referral is kept only when its specialty has a doctor
            // who is the current user or who is flagged isAllSpecialties. When a specialty filter
            // is set, it is applied on top of that rule.
            var referrals = filter != null && filter.SpecialtyFilterID > 0 ? patient.Referrals.Where(r => ReferralMatchesSpecialtyFilter(r, filter) && (CurrentUser.RestrictedSpecialist ? r.Specialty.Doctors.Any(d => d.User.UserID == CurrentUser.UserID || d.isAllSpecialties) : true)) : patient.Referrals.Where(r => CurrentUser.RestrictedSpecialist ? r.Specialty.Doctors.Any(d => d.User.UserID == CurrentUser.UserID || d.isAllSpecialties) : true);
            // Only documents with no referral are listed directly; referral documents are reached
            // by opening the referral.
            var documents = patient.Documents
                .Where(d => d.Referral == null)
                .OrderBy(d => d.CreatedDt)
                .ThenBy(d => d.DocumentID);
            // iDocuments stays null until a text or date filter produces a narrowed sequence. This
            // lets the date step chain onto the text results or fall back to the sorted base set.
            IEnumerable<Document> iDocuments = null;

            if (filter != null)
            {
                Func<Referral, bool> refEndFilter = null;
                Func<Referral, bool> refStartFilter = null;
                Func<Document, bool> docEndFilter = null;
                Func<Document, bool> docStartFilter = null;
                DateTime dateRangeStart;
                DateTime dateRangeEnd;

                bool hasDateRangeStart = DateTime.TryParse(filter.DateRangeStart, out dateRangeStart);
                bool hasDateRangeEnd = DateTime.TryParse(filter.DateRangeEnd, out dateRangeEnd);

                if (!string.IsNullOrEmpty(filter.ContainsText))
                {
                    string searchText = filter.ContainsText.ToLower();

                    referrals = referrals
                        .Where(r =>
                            r.Summary.ToLower().Contains(searchText)
                            || r.Author.FirstName.ToLower().Contains(searchText)
                            || r.Author.LastName.ToLower().Contains(searchText)
                            || (r.ClinicalHistory ?? "").ToLower().Contains(searchText)
                            || (r.FamilyHistory ?? "").ToLower().Contains(searchText)
                            || (r.MedicalHistory ?? "").ToLower().Contains(searchText)
                            || (r.Medications ?? "").ToLower().Contains(searchText)
                            || (r.PersonalHistory ?? "").ToLower().Contains(searchText)
                            || (r.PhysicalExam ?? "").ToLower().Contains(searchText)
                            || (r.TestResults ?? "").ToLower().Contains(searchText)
                            || (r.TreatmentPlan ?? "").ToLower().Contains(searchText)
                            || (r.Diagnosis1 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                            || (r.Diagnosis2 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                            || (r.Diagnosis3 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                            || (r.Diagnosis4 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                            || (r.Diagnosis5 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                            || (r.Diagnosis6 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                            || (r.Diagnosis7 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                            || (r.Diagnosis8 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                            || (r.Diagnosis9 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                            || (r.Diagnosis10 ?? new Diagnosis()).Description.ToLower().Contains(searchText)
                            || r.Specialty.Name.ToLower().Contains(searchText)
                            || r.Comments.Where(c => c.IsCurrent).Any(c => c.Author.FirstName.ToLower().Contains(searchText) || c.Author.LastName.ToLower().Contains(searchText) || c.Content.ToLower().Contains(searchText))
                            );

                    iDocuments = documents.Where(d =>
                               d.FileName.ToLower().Contains(searchText)
                        || (d.Description ?? "").ToLower().Contains(searchText)
                        || d.Author.FirstName.ToLower().Contains(searchText)
                        || d.Author.LastName.ToLower().Contains(searchText)
                        || d.DocumentType.Name.ToLower().Contains(searchText)
                        || d.Suggestion.ToLower().Contains(searchText)
                        || d.Comments.Where(c => c.IsCurrent).Any(c => c.Author.FirstName.ToLower().Contains(searchText) || c.Author.LastName.ToLower().Contains(searchText) || c.Content.ToLower().Contains(searchText)));
                }

                if (hasDateRangeEnd)
                {
                    refEndFilter = r => r.CreatedDt >= dateRangeStart && r.CreatedDt <= dateRangeEnd;
                    docEndFilter = d => d.CreatedDt >= dateRangeStart && d.CreatedDt <= dateRangeEnd;
                    referrals = referrals.Where(refEndFilter);
                    // `iDocuments ?? documents` combines the two filters. With both text and date
                    // given, a document must pass both; with date alone, the date filter starts
                    // from the sorted base set.
                    iDocuments = (iDocuments ?? documents).Where(docEndFilter);
                }
                else if (hasDateRangeStart)
                {
                    refStartFilter = r => r.CreatedDt >= dateRangeStart;
                    docStartFilter = d => d.CreatedDt >= dateRangeStart;
                    referrals = referrals.Where(refStartFilter);
                    iDocuments = (iDocuments ?? documents).Where(docStartFilter);
                }
            }

            // No filter ran, or the filter had neither text nor a parsable date, so the
            // unfiltered, sorted documents are used.
            if (iDocuments == null)
            {
                iDocuments = documents;
            }

            // The same role rule as GetReferralContent applies, here to both lists. For a
            // non-admin without ViewAttr, only referrals and documents they authored remain.
            if (CurrentUser.Roles != "serviceadmin" && CurrentUser.Roles != "supersiteadmin" && CurrentUser.Roles != "siteadmin")
            {
                if (!CurrentUser.ViewAttr)
                {
                    // Both sequences are materialized before the author check, which then runs in
                    // memory.
                    referrals = referrals.ToList().Where(r => r.Author.UserID == CurrentUser.UserID);
                    iDocuments = iDocuments.ToList().Where(d => d.Author.UserID == CurrentUser.UserID);
                }
            }

            IEnumerable<ObjectInfo> referralsIe = referrals.Select(r => new ObjectInfo(r));
            IEnumerable<ObjectInfo> documentsIe = iDocuments.Select(d => new ObjectInfo(d));

            return documentsIe.Concat(referralsIe).ToArray();
        }

        /// <summary>
        /// The specialty must match exactly. A sub-specialty filter of 0 accepts any sub-specialty,
        /// and a referral with no sub-specialty passes any sub-specialty filter. Example with
        /// filter 4 and sub 9: specialty 4 with no sub-specialty matches, specialty 4 with sub 7
        /// does not, and specialty 5 never does.
        /// </summary>
        private bool ReferralMatchesSpecialtyFilter(Referral referral, ObjectFilter filter)
        {
            return referral.Specialty.SpecialtyID == filter.SpecialtyFilterID
                && (filter.SubSpecialtyFilterID == 0
                    || referral.SubSpecialty == null
                    || referral.SubSpecialty.SpecialtyID == filter.SubSpecialtyFilterID
                    );
        }

        /// <summary>
        /// Only current comments are counted; comments that are not current are ignored. The two
        /// counters below follow the same rule.
        /// </summary>
        private static int GetPatientNumComments(Patient p)
        {
            return p.Comments.Where(c => c.IsCurrent).Count();
        }

        private static int GetReferralNumComments(Referral r)
        {
            return r.Comments.Where(c => c.IsCurrent).Count();
        }

        private static int GetDocumentNumComments(Document d)
        {
            return d.Comments.Where(c => c.IsCurrent).Count();
        }

        private Patient GetPatient(int patientID)
        {
            Patient patient = Bus.Dal.GetPatientByPatientID(patientID);
            if (patient == null) throw new ArgumentOutOfRangeException("patientID", "Cannot find patient ID " + patientID);
            if (!Bus.UserHasAccessToPatient(CurrentUser, patient)) throw new ApplicationException("You do not have permission to access patient ID " + patientID);
            return patient;
        }

        /// <summary>
        /// Loads a vital device in its own unit of work. There is no access check, and a missing ID
        /// returns null instead of throwing, unlike the other getters here.
        /// </summary>
        private VitalDevice GetVitalDevice(int vitalDeviceID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                // FirstOrDefault returns null when no device has this ID.
                var vitalDevs = unitOfWork.DbContext.VitalDevices.Where(v => v.VitalDeviceID == vitalDeviceID).FirstOrDefault();

                return vitalDevs;
             }
        }

        /// <summary>
        /// There is no access check here, only the existence check. The template and community file
        /// getters below follow the same pattern.
        /// </summary>
        private User GetUser(int userID)
        {
            User user = Bus.Dal.GetUserByUserID(userID);
            if (user == null) throw new ArgumentOutOfRangeException("UserID", "Cannot find User ID " + userID);
            return user;
        }

        private Template GetTemplate(int templateID)
        {
            Template template = Bus.Dal.GetTemplateByTemplateID(templateID);
            if (template == null) throw new ArgumentOutOfRangeException("TemplateID", "Cannot find Template ID " + templateID);
            return template;
        }

        private CommunityFile GetCommunityFile(int commFileID)
        {
            CommunityFile communityFile = Bus.Dal.GetCommunityFileByCommunityFileID(commFileID);
            if (communityFile == null) throw new ArgumentOutOfRangeException("CommunityFileID", "Cannot find Community File ID " + commFileID);
            return communityFile;
        }

        /// <summary>
        /// Chooses the site listing from the request's CurrentViewMode. Each mode is handled by its
        /// own method, and any unlisted or null mode shows the site's patients.
        /// </summary>
        private ObjectInfo[] GetSiteContent(Site site, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {
            switch (request.CurrentViewMode)
            {
                case "Referrals":
                    return GetSiteReferrals(site, unitOfWork, request);
                case "Sites":
                    return GetSiteSites(site, unitOfWork, request);
                case "Users":
                    return GetSiteUsers(site, unitOfWork, request);
                case "Templates":
                    return GetSiteTemplates(site, unitOfWork, request);
                case "CommunityFiles":
                    return GetSiteCommunityFiles(site, unitOfWork, request);
                // A null or unknown view mode lands here, so the patient list is the site's
                // default view.
                default:
                    return GetSitePatients(site, unitOfWork, request);
            }
        }

        #endregion
    }
}
