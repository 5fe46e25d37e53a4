/*
 * Serves the web-service calls behind a navigable tree of sites, patients, referrals, shares and
 * community file containers, and counts the referrals still waiting on the signed-in doctor.
 * GetObjectContents is the main entry point: it validates the request, describes the parent node,
 * loads its children through a loader chosen by parent type, builds the breadcrumb, then passes
 * the children through a fixed chain of access, draft, hidden and ordering filters. getDateFormat,
 * the two patient-portal checks and OrderContainedObjects are helpers for that path. Each public
 * call opens its own UnitOfWorkScope, and any failure is returned in the response's HasError and
 * Errors fields rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.ComponentModel;
using System.Dynamic;
using System.IO;
using System.Linq.Expressions;
using SecondOpinion.DataModel;
using Newtonsoft.Json;

using LanraZo.Util;
using System.Web.Security;
using LanraZo.Web;
using System.Data;


namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Maps sites to tree nodes. With noParent every given site is mapped; otherwise only sites
        /// whose parent has parentSite's SiteID are kept, and with onlyImages also only those whose
        /// OnlyShowImages is true. parentSite must be non-null when noParent is false, because its
        /// SiteID is read for each site that has a parent.
        /// </summary>
        public JstreeSiteData[] GetAllRecursive(IEnumerable<Site> sites, Site parentSite, bool noParent = false, bool onlyImages = false)
        {
            using (var unitOfWork = new UnitOfWorkScope())
            {
            // Select is lazy, so no JstreeSiteData is built until ToArray below runs.
            IEnumerable<utility.JstreeSiteData> data = null;
            if (noParent)
                data = sites.Select(s =>
                {
                    return new JstreeSiteData(Bus, s);
                });

            else
                data = sites.Where(w => w.ParentSite != null
                    && w.ParentSite.SiteID == parentSite.SiteID && (!onlyImages || (onlyImages && (bool)w.OnlyShowImages))).Select(s =>
                    {
                        return new JstreeSiteData(Bus, s);
                    });

            // Materializing here builds every node while the unit of work is still open; returning
            // the lazy query would defer that work until after the scope is disposed.
            return data.ToArray();
            }
        }




        /// <summary>
        /// Counts the current user's referrals that are ready and not complete, leaving out any
        /// referral where a document submitted to this user already has a matching consultation. On
        /// any exception, Count keeps its default and the error is reported instead.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetAssignedReferralCountClassResponse GetAssignedReferralCount()
        {
            var response = new GetAssignedReferralCountClassResponse();
            try
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // The first filter selects referrals where the current user is one of the
                    // assigned doctors, Ready is true and Complete is false.
                    IList<Referral> referrals = unitOfWork.DbContext.Referrals.Where(r =>
                        r.Doctors.Any(rd => rd.User.UserID == CurrentUser.UserID) && r.Ready && r.Complete == false
                        ).ToList();
                    // Only show referrals with consultations not associated with the current doctor user
                    IList<Consultation> consultations = new List<Consultation>();
                    // For each referral, documents submitted to the current user are paired with
                    // every consultation on the same referral, and a pair is kept only when the
                    // consultation points at that document. Union merges each referral's matches
                    // into the running list.
                    foreach (Referral r in referrals)
                    {
                        consultations = consultations.Union(r.Documents.Where(rd => rd.DocSubmitToUser == CurrentUser).SelectMany(rd => r.Consultations, (Document rd, Consultation c) => new gp<Document, Consultation> { rd = rd, c = c }).Where(a => a.rd.DocumentID == a.c.Document.DocumentID).Select(a => a.c)).ToList();
                    }

                    // Each consultation found above takes its document's referral out of the list.
                    // Remove does nothing when that referral is not in the list, so repeated
                    // consultations for one referral are harmless.
                    foreach (Consultation c in consultations)
                    {
                        referrals.Remove(c.Document.Referral);
                    }

                    response.Count = referrals.Count;
                }
            }
            catch (Exception ex)
            {
                response.HasError = true;
                response.Errors = GetWebServiceErrors(ex);
            }
            return response;
        }

        /// <summary>
        /// Resolves the date format for a node by walking up to its site: a site uses its own
        /// format, a patient its site's, and a referral its patient's site's. Root, unknown types,
        /// missing rows and empty formats all keep "MM/dd/yyyy". The match is case-sensitive, so
        /// "site" in lowercase falls through to the default.
        /// </summary>
        private static string getDateFormat(int parentID, string parentIDType)
        {
            string DateFormat = "MM/dd/yyyy";
            using (var unitOfWork = new UnitOfWorkScope())
            {
                string tDateFormat = "";
                switch (parentIDType)
                {
                    case "Root":
                        break;
                    case "Site":
                        tDateFormat = unitOfWork.DbContext.Sites.Where(s => s.SiteID == parentID).Select(s => s.DateFormat).FirstOrDefault();
                        break;
                    case "Patient":
                        tDateFormat = unitOfWork.DbContext.Patients.Where(p => p.PatientID == parentID).Select(p => p.Site.DateFormat).FirstOrDefault();
                        break;
                    case "Referral":
                        // For example, referral 42 returns the DateFormat of the site that owns
                        // referral 42's patient.
                        tDateFormat = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == parentID).Select(r => r.Patient.Site.DateFormat).FirstOrDefault();
                        break;
                }
                if (!string.IsNullOrEmpty(tDateFormat))
                {
                    DateFormat = tDateFormat;
                }
            }
            return DateFormat;
        }

        /// <summary>
        /// Returns a node's description, its children and its breadcrumb path. The children are
        /// loaded by a type-specific loader and then narrowed by the user's restrictions and the
        /// request's draft flags. Parent types are matched case-insensitively here, and "specialty"
        /// is accepted but loads nothing.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetObjectContentsClassResponse GetObjectContents(GetObjectContentsRequest request)
        {
            var response = new GetObjectContentsClassResponse();

            try
            {
                // Authentication is checked before the request is inspected. The exception it
                // throws is reported to the caller, but the catch below does not log it.
                if (!UserIsAuthenticated())
                    throw new UnauthorizedAccessException("User is not authenticated.");

                // ParentObjectID may be zero; only negative values are rejected.
                if (request == null)
                    throw new ArgumentNullException("request", "The request parameter is required.");
                else if (request.ParentObjectID < 0)
                    throw new ArgumentOutOfRangeException("request.ParentObjectID", "The ParentObjectID is required.");
                else if (request.ParentObjectIDType == null)
                    throw new ArgumentNullException("request.ParentObjectIDType", "The ParentObjectIDType is required.");

                int parentObjectId = request.ParentObjectID;
                string parentObjectIdType = request.ParentObjectIDType;
                Site site = null;
                Patient patient = null;
                Referral referral = null;
                Share share = null;
                CommunityFileContainer container = null;

                // -1 and empty strings mark fields that the matching case below does not fill. The
                // element ID joins type and ID, for example "Patient_7".
                var info = new ObjectInfo
                {
                    ElementID = parentObjectIdType + "_" + parentObjectId,
                    ObjectID = parentObjectId,
                    ObjectIDType = parentObjectIdType,
                    DocumentID = -1,
                    ReferralID = -1,
                    PatientID = -1,
                    URL = null,
                    Tooltip = String.Empty,
                    ImageUrl = String.Empty,
                    Detail = String.Empty,
                    NumComments = -1,
                    DateFormat = getDateFormat(parentObjectId, parentObjectIdType)
                };
                // Trimming means a filter of "  flu " searches for "flu".
                if (request.Filter != null)
                {
                    if (!string.IsNullOrEmpty(request.Filter.ContainsText))
                    {
                        request.Filter.ContainsText = request.Filter.ContainsText.Trim();
                    }
                }
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    // In share mode, IncludeAll is forced on for every later loader. The share is
                    // looked up only when a nonzero shareID is given.
                    if (request.isShare)
                    {
                        if (request.shareID != 0)
                        {
                            share = getShare(request.shareID);
                        }
                        request.IncludeAll = true;
                    }
                    switch (parentObjectIdType.ToLower())
                    {
                        case "share":
                            // When shareID is nonzero, the share is reloaded using the parent
                            // object ID, replacing the one loaded above.
                            if (request.shareID != 0)
                            {
                                share = getShare(parentObjectId);
                            }
                            // SkipLoadingContent yields an empty child array in every case, while
                            // the parent info and breadcrumb are still built.
                            response.ContainedObjects = request.SkipLoadingContent ? new ObjectInfo[0] : GetShareContent(unitOfWork, request);
                            info.Name = "Share";
                            break;
                        case "root":
                            response.ContainedObjects = request.SkipLoadingContent ? new ObjectInfo[0] : GetRootContent(unitOfWork, request);
                            info.Name = "Root";
                            break;
                        case "site":
                            site = GetSite(parentObjectId);
                            response.ContainedObjects = request.SkipLoadingContent ? new ObjectInfo[0] : GetSiteContent(site, unitOfWork, request);
                            info.URL = ResolveUrl("~/forms/site-form.aspx?id=" + site.SiteID);
                            info.Name = site.Name;
                            info.Tooltip = "Site: " + site.Name;
                            info.ImageUrl = ResolveUrl("~/images/site-128.png");
                            info.NumComments = -1;
                            info.CurrentUserHasAccessToAnyNewPatientPortalPSites = CurrentUserHasAccessToAnyNewPatientPortalPSites(unitOfWork);
                            break;
                        case "patient":
                            patient = GetPatient(parentObjectId);
                            info.HasTopic = unitOfWork.DbContext.Topics.Any(x => x.Patient.PatientID == patient.PatientID);
                            info.PatientUserIsWithinNewPatientPortalPSites = PatientUserIsWithinNewPatientPortalPSites(unitOfWork, patient);
                            // The Documents view lists all of the patient's documents, and any
                            // other view uses the patient content loader. In share mode, both
                            // views return the same share-restricted content.
                            if (request.CurrentViewMode == "Documents")
                            {
                                if (request.isShare)
                                {
                                    response.ContainedObjects = request.SkipLoadingContent ? new ObjectInfo[0] : GetPatientShareContent(patient, unitOfWork, request, share);
                                }
                                else
                                {
                                    response.ContainedObjects = request.SkipLoadingContent ? new ObjectInfo[0] : GetAllPatientDocuments(patient, request.Filter);
                                }
                            }
                            else
                            {
                                if (request.isShare)
                                {
                                    response.ContainedObjects = request.SkipLoadingContent ? new ObjectInfo[0] : GetPatientShareContent(patient, unitOfWork, request, share);
                                }
                                else
                                {
                                    response.ContainedObjects = request.SkipLoadingContent ? new ObjectInfo[0] : GetPatientContent(patient, unitOfWork, request.Filter);
                                }
                            }

                            info.PatientID = patient.PatientID;
                            // The patient's own ViewPageName form is used when set; otherwise the
                            // link goes to Intake_form.aspx.
                            info.URL = ResolveUrl(!String.IsNullOrEmpty(patient.ViewPageName) ? ("~/forms/" + patient.ViewPageName + "?id=" + patient.PatientID) : ("~/forms/Intake_form.aspx?id=" + patient.PatientID));
                            info.Name = TruncateName(patient.FirstName + " " + patient.LastName);
                            info.Tooltip = Resources.gResources.String_Patient + ": " + patient.FirstName + " " + patient.LastName + " (" + patient.VisibleID + ")";
                            info.ImageUrl = ResolveUrl("~/images/patient-128.png");
                            info.Detail = patient.VisibleID;
                            info.NumComments = GetPatientNumComments(patient);
                            info = fixInfoWithPHAStatus(info, patient);
                            break;
                        case "referral":
                            referral = GetReferral(parentObjectId);
                            if (request.isShare)
                            {
                                response.ContainedObjects = request.SkipLoadingContent ? new ObjectInfo[0] : GetReferralShareContent(referral, unitOfWork, request, share).Select(d => new ObjectInfo(d)).ToArray();
                            }
                            else
                            {
                                response.ContainedObjects = request.SkipLoadingContent ? new ObjectInfo[0] : GetReferralContent(referral, unitOfWork, request.Filter);
                            }
                            info.ReferralID = referral.ReferralID;
                            info.PatientID = referral.Patient.PatientID;
                            info.URL = ResolveUrl("~/forms/referral-form.aspx?id=" + referral.ReferralID);
                            info.Name = TruncateName(referral.CreatedDt.ToString("g"));
                            info.PatientUserIsWithinNewPatientPortalPSites = PatientUserIsWithinNewPatientPortalPSites(unitOfWork, referral.Patient);
                            // Summaries shorter than 20 characters are used whole, and longer ones
                            // are cut to their first 20. A 35-character summary shows 20
                            // characters; an empty summary falls back to the generic referral
                            // label.
                            var summary = string.IsNullOrEmpty(referral.Summary) ? Resources.gResources.String_Referral : (referral.Summary.Length < 20 ? referral.Summary : referral.Summary.Substring(0, 20));
                            info.Tooltip = summary + ": " + referral.CreatedDt.ToString("g");
                            info.ImageUrl = ResolveUrl("~/images/review-128.png");
                            info.NumComments = GetReferralNumComments(referral);
                            info = fixInfoWithPHAStatus(info, referral.Patient);
                            break;
                        case "communityfilecontainer":
                            {
                                // Here the parent ID is treated as a CommunityFileID. The
                                // container only wraps that file so the breadcrumb can show it.
                                CommunityFile communityfile = unitOfWork.DbContext.CommunityFiles.Where(x => x.CommunityFileID == request.ParentObjectID).FirstOrDefault();
                                container = new CommunityFileContainer();
                                container.CommunityFile = communityfile;

                                site = communityfile.Site;
                                response.ContainedObjects = request.SkipLoadingContent ? new ObjectInfo[0] : GetSiteCommunityFilesInContainer(site, unitOfWork, request);
                                info.URL = ResolveUrl("~/forms/site-form.aspx?id=" + site.SiteID);
                                info.Name = site.Name;
                                info.Tooltip = "Community Files Container: " + communityfile.ContainerName;
                                info.ImageUrl = ResolveUrl("~/images/site-128.png");
                                info.NumComments = -1;
                                info.CurrentUserHasAccessToAnyNewPatientPortalPSites = CurrentUserHasAccessToAnyNewPatientPortalPSites(unitOfWork);
                                // site is cleared after use, so in this case the breadcrumb call
                                // below receives null for site.
                                site = null;
                            }
                            break;
                        case "specialty":
                            break;
                        default:
                            throw new ArgumentOutOfRangeException("parentIDType", "Unrecognized parentIDType \"" + parentObjectIdType + "\"");
                    }
                    // Parent, path and settings are set before filtering, so the filters below
                    // only change the child list.
                    response.Parent = info;
                    List<ObjectPathInfo> path = buildBreadCrumb(site, patient, referral, share, container, request);
                    response.Path = path.ToArray();
                    response.Settings = CurrentReviewSessionSettings;

                    // The filters run in this order, and each one works on the previous one's
                    // output. The patient, specialist and public-only restrictions are skipped in
                    // share mode, but the security-group restriction is not.
                    if (request.ViewingPublicPrivateStatus)
                    {
                        response.ContainedObjects = SetPublicPrivateObjectView(response.ContainedObjects, unitOfWork);
                    }
                    if (CurrentUser.RestrictedByPatient && !request.isShare)
                    {
                        response.ContainedObjects = GetOnlyUserRestrictedPatientsObjects(response.ContainedObjects);
                    }
                    if (CurrentUser.RestrictedSpecialist && !request.isShare)
                    {
                        response.ContainedObjects = GetOnlyUserRestrictedSpecialistsObjects(response.ContainedObjects);
                    }
                    if (CurrentUser.ViewOnlyPublicAttr&& !request.isShare)
                    {
                        response.ContainedObjects = GetOnlyPublicObjects(response.ContainedObjects);
                    }
                    // The group filter runs only when the user has at least one group and one of
                    // those groups is a security group.
                    if ((CurrentUser.RestrictedByGroups != null && CurrentUser.RestrictedByGroups.Count > 0) && CurrentUser.RestrictedByGroups.Any(z => z.IsSecurityGroup == true))
                    {
                        response.ContainedObjects = GetOnlyUserRestrictedByGroupsObjects(response.ContainedObjects);
                    }
                    if (request.OmitDrafts)
                    {
                        response.ContainedObjects = GetOnlyNonDraftObjects(response.ContainedObjects);
                    }
                    if (request.OmitNonDrafts)
                    {
                        response.ContainedObjects = GetOnlyDraftObjects(response.ContainedObjects);
                    }
                    // Hidden objects are removed and the remaining ones are sorted, whatever flags
                    // were set.
                    response.ContainedObjects = GetNonHiddenObjects(response.ContainedObjects);
                    response.ContainedObjects = OrderContainedObjects(parentObjectIdType.ToLower(), request.CurrentViewMode, response.ContainedObjects);
                }
            }
            catch (Exception ex)
            {
                response.HasError = true;
                response.Errors = GetWebServiceErrors(ex);
                // Authentication failures are still returned in Errors but are kept out of the
                // error log; every other exception is logged.
                if (!(ex is UnauthorizedAccessException))
                {
                    SecondOpinionBus.Instance.Log.Error(response.Errors.ToString(), ex);
                }
            }
            return response;
        }

        /// <summary>
        /// Returns true when the patient has a patient user who descends from any configured
        /// new-portal site. It stops at the first match and returns false when there is no patient
        /// user.
        /// </summary>
        private bool PatientUserIsWithinNewPatientPortalPSites(UnitOfWorkScope unitOfWork, Patient patient)
        {
            if (patient.PatientUser != null)
            {
                List<int> pSitesNewPatientPortalIDList = Bus.GetNewPatientPortalPSite();
                foreach (int pSiteNewPatientPortalID in pSitesNewPatientPortalIDList)
                {
                    if (SecondOpinionBus.Instance.IsPatientUserDescendantOfSite(patient.PatientUser, pSiteNewPatientPortalID))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reports whether the current user can reach any new patient-portal site. The answer is
        /// cached per user for ten minutes with absolute expiration, so access changes can take up
        /// to ten minutes to show.
        /// </summary>
        private bool CurrentUserHasAccessToAnyNewPatientPortalPSites(UnitOfWorkScope unitOfWork)
        {
            string cacheKey = "HasAccessToNewPatientPortal_" + CurrentUser.UserID;

            var cachedUsers = HttpContext.Current.Cache[cacheKey];
            // Both true and false are cached, so a cached false also skips the site lookups.
            if (cachedUsers != null && cachedUsers is bool)
                return (bool)cachedUsers;

            List<int> pNewPatientMessagingPortal = Bus.GetNewPatientPortalMessagingPSite();
            List<int> pSitesNewPatientIDList = Bus.GetNewPatientPortalPSite();
            foreach (int x in pSitesNewPatientIDList)
            {
                // Only positive portal site IDs are considered.
                if (x > 0 && (pNewPatientMessagingPortal.Contains(x) || pNewPatientMessagingPortal.Any(y => y == x) == false))
                {
                    var currentSite = unitOfWork.DbContext.Sites.FirstOrDefault(y=>y.SiteID == x);
                    if (SecondOpinionBus.Instance.UserHasAccessToSite(CurrentUser, currentSite, true))
                    {
                        // The first accessible site ends the search and caches true.
                        HttpContext.Current.Cache.Insert(cacheKey, true, null,
                                                    DateTime.Now.AddMinutes(10), System.Web.Caching.Cache.NoSlidingExpiration);

                        return true;
                    }
                }
            }

            HttpContext.Current.Cache.Insert(cacheKey, false, null,
                                                    DateTime.Now.AddMinutes(10), System.Web.Caching.Cache.NoSlidingExpiration);

            return false;
        }

        /// <summary>
        /// Sorts children for display. Share, root and site children are sorted by name and then by
        /// creation date, and patient and referral children by creation date only. Any other parent
        /// type returns the array unchanged.
        /// </summary>
        private ObjectInfo[] OrderContainedObjects(string parentIDType, string currentViewMode, ObjectInfo[] objects)
        {
            switch (parentIDType)
            {
                case "share":
                case "root":
                case "site":
                    // OrderBy is stable, so items with equal keys keep the order the loaders
                    // produced. CreatedDate must parse with DateTime.Parse under the current
                    // culture; otherwise the exception reaches GetObjectContents and is reported
                    // as an error.
                    return objects.ToList().OrderBy(x => x.Name).ThenBy(x => DateTime.Parse(x.CreatedDate)).ToArray();
                case "patient":
                    return objects.ToList().OrderBy(x => DateTime.Parse(x.CreatedDate)).ToArray();
                case "referral":
                    return objects.ToList().OrderBy(x => DateTime.Parse(x.CreatedDate)).ToArray();
            }
            return objects;
        }
    }
}
