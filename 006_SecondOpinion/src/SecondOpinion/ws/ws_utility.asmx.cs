/*
 * Private helpers of the utility web service that build the child listings for a browse request.
 * They list the sites, patients and referrals reachable from a share, and the root-level sites,
 * users and templates, as well as a site's templates and users. The three share helpers resolve
 * the share and starting sites the same way and can expand descendant sites. They then add
 * whatever the share reaches through its patients, referrals and documents and narrow the result
 * with request.Filter. Sites and patients apply the specialty filter by calling GetShareReferrals
 * with text matching turned off and keeping only entities tied to a referral it returns.
 */
namespace SecondOpinion.ws
{
    using LanraZo.Web;
    using Newtonsoft.Json;
    using SecondOpinion.Bus;
    using SecondOpinion.DataModel;
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Linq;
    using System.Web;
    using System.Web.Script.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    public partial class utility : WebService
    {
        /// <summary>
        /// Collects the sites visible under a share node or a site inside a share, then filters
        /// them by name/description text and by specialty.
        /// </summary>
        private IEnumerable<Site> GetShareSites(UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {
            Share share = null;
            IList<Site> sites = new List<Site>();
            // A "Share" parent starts from all the share's own sites. Any other parent type is
            // read as a site ID inside the share named by request.shareID.
            if (request.ParentObjectIDType == "Share")
            {
                share = getShare(request.ParentObjectID);
                sites = share.Sites.ToList();
            }
            else
            {
                share = getShare(request.shareID);
                Site site = GetSite(request.ParentObjectID);
                sites.Add(site);
            }
            if (request.IncludeAll)
            {
                // foreach keeps enumerating the list it started with, so reassigning sites inside
                // the loop adds descendants only for the starting sites. GetSiteSitesRecursive
                // must return the deeper levels itself.
                foreach (var site in sites)
                {
                    sites = sites.Union(GetSiteSitesRecursive(site, unitOfWork, request)).ToList();
                }
            }

            // Sites are also reached indirectly, through the site of each shared patient, referral
            // patient and document patient. This lets the listing show every site that holds
            // something shared.
            IList<Site> shareSites = share.Sites.ToList();
            IList<Site> sitesFromPatients = share.Patients.Select(s => s.Site).ToList();
            IList<Site> sitesFromReferrals = share.Referrals.Select(s => s.Patient.Site).ToList();
            IList<Site> sitesFromDocuments = share.Documents.Select(s => s.Patient.Site).ToList();
            // Union drops repeats under Site equality, so a site reached through several routes is
            // listed once.
            sites = sites.Union(sitesFromPatients.Union(shareSites.Union(sitesFromReferrals.Union(sitesFromDocuments)))).ToList();

            if (request.Filter != null && !string.IsNullOrEmpty(request.Filter.ContainsText)) // check if filter is set
            {
                var searchText = request.Filter.ContainsText.ToLower();
                // Matching is case-insensitive substring on Name or Description. For example,
                // "card" matches a site named "Cardiology East".
                sites = sites.Where(site => site.Name.ToLower().Contains(searchText)
                    || site.Description.ToLower().Contains(searchText)).ToList();
            }

            if (request.Filter != null && request.Filter.SpecialtyFilterID > 0) // check if filter is set
            {
                // The text filter matched the sites above, so GetShareReferrals applies only the
                // request's date filter to referrals. A site is kept if a patient's referral passes
                // date and specialty together.
                var refers = GetShareReferrals(unitOfWork, request, false);
                var matchingRefers = new List<Referral>();
                foreach (var r in refers)
                {
                    if (ReferralMatchesSpecialtyFilter(r, request.Filter))
                    {
                        matchingRefers.Add(r);
                    }
                }
                // Matching works by ReferralID, so a site passes as soon as one of its patients
                // has a referral in matchingRefers.
                var sitesWithMatchingPatients = new List<Site>();
                foreach (var site in sites)
                {
                    if (site.Patients.Any(p => p.Referrals.Any(r => matchingRefers.Exists(m => m.ReferralID == r.ReferralID))))
                    {
                        sitesWithMatchingPatients.Add(site);
                    }
                }
                sites = sitesWithMatchingPatients.ToList();
            }

            return sites;
        }

        /// <summary>
        /// Collects the patients visible under a share or a site in it, then filters by text,
        /// creation date and specialty. Site resolution and expansion are the same as in
        /// GetShareSites.
        /// </summary>
        private IEnumerable<Patient> GetSharePatients(UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {
            Share share = null;
            IList<Site> sites = new List<Site>();
            if (request.ParentObjectIDType == "Share")
            {
                share = getShare(request.ParentObjectID);
                sites = share.Sites.ToList();
            }
            else
            {
                share = getShare(request.shareID);
                Site site = GetSite(request.ParentObjectID);
                sites.Add(site);
            }
            if (request.IncludeAll)
            {
                foreach (var site in sites)
                {
                    sites = sites.Union(GetSiteSitesRecursive(site, unitOfWork, request)).ToList();
                }
            }

            IList<Patient> patients = share.Patients.ToList();
            // Every patient of every collected site is included, alongside the share's directly
            // shared patients and the patients of shared referrals and documents.
            IList<Patient> patsFromSite = sites.SelectMany(s => s.Patients, (s, p) => p).ToList();

            IList<Patient> patsFromRefs = share.Referrals.Select(s => s.Patient).ToList();
            IList<Patient> patsFromDocs = share.Documents.Select(d => d.Patient).ToList();

            // The nested Unions leave one copy of each patient under Patient equality.
            patients = patients.Union(patsFromSite.Union(patsFromRefs.Union(patsFromDocs))).ToList();

            if (request.Filter != null)
            {
                // TryParse fails on a null, empty or malformed string and leaves the date at
                // DateTime.MinValue. An end date with no valid start therefore acts as an upper
                // bound only.
                bool startDateFilter = DateTime.TryParse(request.Filter.DateRangeStart, out DateTime dateRangeStart);
                bool endDateFilter = DateTime.TryParse(request.Filter.DateRangeEnd, out DateTime dateRangeEnd);

                if(!string.IsNullOrEmpty(request.Filter.ContainsText))
                {
                    var searchText = request.Filter.ContainsText.ToLower();
                    Int32.TryParse(request.Filter.ContainsText, out int searchInt);
                    // Text matches case-insensitively against first name, last name, both name
                    // orders joined by a space, description or account number. For example, "smith
                    // jo" matches FirstName "John", LastName "Smith" through the "last first"
                    // form.
                    patients = patients.Where(pat => (pat.FirstName != null && pat.FirstName.ToLower().Contains(searchText))
                        || (pat.LastName != null && pat.LastName.ToLower().Contains(searchText))
                        || ((pat.FirstName + " " + pat.LastName) != null && (pat.FirstName + " " + pat.LastName).ToLower().Contains(searchText))
                        || ((pat.LastName + " " + pat.FirstName) != null && (pat.LastName + " " + pat.FirstName).ToLower().Contains(searchText))
                        || (pat.Description != null && pat.Description.ToLower().Contains(searchText))
                        || (pat.AccountNumber != null && pat.AccountNumber.ToLower().Contains(searchText))).ToList();
                }

                // The end-date branch compares the creation day, not the full timestamp, against
                // both bounds.
                if (endDateFilter)
                {
                    var filterByStartAndEndDate = patients.Where(pat => pat.CreatedDt.Date >= dateRangeStart && pat.CreatedDt.Date <= dateRangeEnd);
                    var filterByStartOnlyAndHasNoEndDate = patients.Where(pat => pat.CreatedDt.Date >= dateRangeStart && pat.CreatedDt == null);
                    patients = filterByStartAndEndDate.Union(filterByStartOnlyAndHasNoEndDate).ToList();
                }
                else if (startDateFilter)
                {
                    // With only a start date, patients created on or after that day are kept.
                    patients = patients.Where(pat => pat.CreatedDt.Date >= dateRangeStart).ToList();
                }
            }

            if (request.Filter != null && request.Filter.SpecialtyFilterID > 0)  // check if filter is set
            {
                // Text matching is off here because the patients were already text-filtered above,
                // so referrals are narrowed only by date and specialty.
                var refers = GetShareReferrals(unitOfWork, request, false);
                var matchingRefers = new List<Referral>();
                foreach (var r in refers)
                {
                    if (ReferralMatchesSpecialtyFilter(r, request.Filter))
                    {
                        matchingRefers.Add(r);
                    }
                }

                var patsWithMatchingRefers = new List<Patient>();
                foreach (var p in patients)
                {
                    // A patient is kept when any of its referrals has the same ReferralID as a
                    // matching referral.
                    if (p.Referrals.Any(r => matchingRefers.Exists(m => m.ReferralID == r.ReferralID)))
                    {
                        patsWithMatchingRefers.Add(p);
                    }
                }
                patients = patsWithMatchingRefers;
            }
            return patients;
        }

        /// <summary>
        /// Lists referrals shared directly, belonging to patients of the collected sites or of the
        /// share, or attached through share documents, then applies text (unless filterText is
        /// false), date and specialty filters.
        /// </summary>
        private IEnumerable<Referral> GetShareReferrals(UnitOfWorkScope unitOfWork, GetObjectContentsRequest request, bool filterText = true)
        {
            // Share and site resolution, and the IncludeAll expansion, repeat GetShareSites. The
            // same request yields the same scope in all three share helpers.
            Share share = null;
            IList<Site> sites = new List<Site>();
            if (request.ParentObjectIDType == "Share")
            {
                share = getShare(request.ParentObjectID);
                sites = share.Sites.ToList();
            }
            else
            {
                share = getShare(request.shareID);
                Site site = GetSite(request.ParentObjectID);
                sites.Add(site);
            }
            if (request.IncludeAll)
            {
                foreach (var site in sites)
                {
                    sites = sites.Union(GetSiteSitesRecursive(site, unitOfWork, request)).ToList();
                }
            }

            // Referrals come from four sources: shared directly, owned by patients of the
            // collected sites, owned by shared patients, or linked from shared documents.
            // Documents without a referral are skipped.
            IList<Referral> shareReferrals = share.Referrals.ToList();
            IList<Referral> refersOfPatsIncludedInSite = sites.SelectMany(s => s.Patients, (s, p) => new { s, p })
                .SelectMany(a => a.p.Referrals, (a, r) => r).ToList();
            IList<Referral> refersOfPatsIncludedInShare = share.Patients.SelectMany(p => p.Referrals, (p, r) => r).ToList();
            IList<Referral> refersIncludedByAttachment = share.Documents.Where(d => d.Referral != null).Select(d => d.Referral).ToList();
            // these three lists are not distinct

            shareReferrals = shareReferrals.Union(refersOfPatsIncludedInSite.Union(refersOfPatsIncludedInShare.Union(refersIncludedByAttachment))).ToList();

            if (request.Filter != null)
            {
                bool startDateFilter = DateTime.TryParse(request.Filter.DateRangeStart, out DateTime dateRangeStart);
                bool endDateFilter = DateTime.TryParse(request.Filter.DateRangeEnd, out DateTime dateRangeEnd);

                if (filterText && !string.IsNullOrEmpty(request.Filter.ContainsText))
                {
                    var searchText = request.Filter.ContainsText.ToLower();
                    // Unlike the patient filter, referral text matching ignores the patient's
                    // description. It uses only the name forms and account number.
                    Int32.TryParse(searchText, out int searchInt);
                    shareReferrals = shareReferrals.Where(refer => (refer.Patient.FirstName != null && refer.Patient.FirstName.ToLower().Contains(searchText))
                        || (refer.Patient.LastName != null && refer.Patient.LastName.ToLower().Contains(searchText))
                        || ((refer.Patient.FirstName + " " + refer.Patient.LastName) != null && (refer.Patient.FirstName + " " + refer.Patient.LastName).ToLower().Contains(searchText))
                        || ((refer.Patient.LastName + " " + refer.Patient.FirstName) != null && (refer.Patient.LastName + " " + refer.Patient.FirstName).ToLower().Contains(searchText))
                        || (refer.Patient.AccountNumber != null && refer.Patient.AccountNumber.ToLower().Contains(searchText))).ToList();
                }
                if (endDateFilter)
                {
                    // Comparing Created.Date with the end keeps the whole end day, as the patient
                    // filter does. An end of 2020-03-05 parses as midnight, yet a referral created
                    // at 10:00 that day still passes.
                    shareReferrals = shareReferrals.Where(refer => refer.CreatedDt >= dateRangeStart && refer.CreatedDt.Date <= dateRangeEnd).ToList();
                }
                else if (startDateFilter)
                {
                    // The start bound compares the full CreatedDt. A start of 2020-03-05 parses as
                    // midnight, so anything created that day passes.
                    shareReferrals = shareReferrals.Where(refer => refer.CreatedDt >= dateRangeStart).ToList();
                }
            }

            // Specialty is tested per referral, so the sites and patients helpers receive a list
            // already narrowed by it.
            if (request.Filter != null && request.Filter.SpecialtyFilterID > 0)  // check if filter is set
            {
                var matchingRefers = new List<Referral>();
                foreach (var r in shareReferrals)
                {
                    if (ReferralMatchesSpecialtyFilter(r, request.Filter))
                    {
                        matchingRefers.Add(r);
                    }
                }
                shareReferrals = matchingRefers;
            }
            return shareReferrals;
        }

        /// <summary>
        /// Builds ObjectInfo entries for the current user's root sites. IncludeAll is passed
        /// through to GetAllRootSites, and no date filter applies here.
        /// </summary>
        private ObjectInfo[] GetRootSites(UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {
            IEnumerable<Site> sites = GetAllRootSites(CurrentUser, request.IncludeAll);

            if (request.Filter != null && request.Filter.SpecialtyFilterID > 0)  // check if filter is set
            {
                var sitesWithRefersWithSpecialty = new List<Site>();

                // A site passes the specialty filter if any patient has at least one referral
                // accepted by ReferralMatchesSpecialtyFilter.
                foreach (var s in sites)
                {
                    foreach (var pat in s.Patients)
                    {
                        if (pat.Referrals.Count(r => ReferralMatchesSpecialtyFilter(r, request.Filter)) > 0)
                        {
                            sitesWithRefersWithSpecialty.Add(s);
                            // Leaving the patient loop after the first hit adds each qualifying
                            // site only once.
                            break;
                        }
                    }
                }
                sites = sitesWithRefersWithSpecialty;
            }

            if (request.Filter != null && !string.IsNullOrEmpty(request.Filter.ContainsText)) // check if filter is set
            {
                var searchText = request.Filter.ContainsText.ToLower();
                // This Where runs lazily and is evaluated by the ToArray below, after the
                // specialty narrowing.
                sites = sites.Where(site => site.Name.ToLower().Contains(searchText)
                || site.Description.ToLower().Contains(searchText));
            }

            return sites.Select(s => new ObjectInfo(s)).ToArray();
        }

        /// <summary>
        /// Wraps the templates of a site, and of its descendants when IncludeAll is set, as
        /// ObjectInfo entries.
        /// </summary>
        private ObjectInfo[] GetSiteTemplates(Site site, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {
            IEnumerable<Template> templates = GetAllSiteTemplates(site, unitOfWork, request);
            IEnumerable<ObjectInfo> ret = templates.Select(t => new ObjectInfo(t));

            return ret.ToArray();
        }

        private IEnumerable<Template> GetAllSiteTemplates(Site site, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {
            List<Site> sites;
            if (request.IncludeAll)
            {
                sites = GetSiteSitesRecursive(site, unitOfWork, request).ToList();
            }
            else
            {
                sites = new List<Site>();
            }

            // The site itself is always added, so its own templates are listed even without
            // IncludeAll.
            sites.Add(site);
            var sitesArray = sites.ToArray();

            IEnumerable<Template> templates = null;
            // Templates are matched by membership of their Site in the collected array. The query
            // stays deferred until the caller enumerates it.
            templates = Bus.Dal.GetTemplates().Where(s => sitesArray.Contains(s.Site));

            return templates;
        }

        /// <summary>
        /// Lists users of a site, or of the site and all its descendants when IncludeAll is set.
        /// Users with Status "Disabled" are left out.
        /// </summary>
        private ObjectInfo[] GetSiteUsers(Site site, UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {
            var users = new List<User>();
            if (request.IncludeAll)
            {
                // Descendants come from getSitesRecursive here, not from GetSiteSitesRecursive as
                // in the template and share helpers.
                var sites = getSitesRecursive(site);
                sites.Add(site);
                users = sites.SelectMany(s => s.Users, (s, u) => new { s, u }).Where(a => a.u.Status != "Disabled").Select(a => a.u).ToList();
            }
            else
            {
                users = site.Users.Where(u => u.Status != "Disabled").ToList();
            }

            if (request.Filter != null)
            {
                bool startDateFilter = DateTime.TryParse(request.Filter.DateRangeStart, out DateTime dateRangeStart);
                bool endDateFilter = DateTime.TryParse(request.Filter.DateRangeEnd, out DateTime dateRangeEnd);

                // Filter by name
                if (!string.IsNullOrEmpty(request.Filter.ContainsText))
                {
                    var searchText = request.Filter.ContainsText.ToLower();
                    // Name filtering uses only UserName, case-insensitively.
                    users = users.Where(u => (u.UserName.ToLower().Contains(searchText))).ToList();
                }

                // We want users who registered within the date range, or
                // users who are currently logged in (active).
                // filter either way
                if (endDateFilter)
                {
                    // With an end date, a user passes if created inside the range, or last
                    // attempting a login on or after the start, or if Status is "Active". An
                    // active user therefore passes whatever the dates.
                    users = users.Where(u => u.CreatedDt >= dateRangeStart && u.CreatedDt <= dateRangeEnd
                        || u.LastLoginAttemptDate >= dateRangeStart
                            || u.Status == "Active").ToList();
                }
                else if (startDateFilter)
                {
                    // With only a start date, either creation or last login attempt on or after it
                    // keeps the user.
                    users = users.Where(u => u.CreatedDt >= dateRangeStart
                    || u.LastLoginAttemptDate >= dateRangeStart).ToList();
                }
            }

            var infoList = users.Select(u => new ObjectInfo(u));
            var infoArray = infoList.ToArray();

            // A user belonging to several collected sites appears once per site. Grouping by
            // ObjectID keeps the first entry of each.
            var infoResult = from row in infoArray
                             group row by row.ObjectID into grp
                             select grp.First();

            return infoResult.ToArray();
        }

        /// <summary>
        /// Lists users at the root level, across all sites when IncludeAll is set, or else only
        /// users with no site. Rows are limited to those the current user may access.
        /// </summary>
        private ObjectInfo[] GetRootUsers(UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {
            IEnumerable<ObjectInfo> users = null;

            // Exactly one status is fetched: "Disabled" when ShowDisabled is set, otherwise
            // "Active". Users with any other status never appear.
            List<User> users2 = unitOfWork.DbContext.Users.Where(
                                                u => request.ShowDisabled ? u.Status == "Disabled" : u.Status == "Active")
                                           .ToList();

            // The access check runs in memory on the loaded list, calling Bus.UserHasAccessToUser
            // once per user.
            users2 = users2.Where(u => Bus.UserHasAccessToUser(CurrentUser, u)).ToList();

            // now try to filter by date and name
            if (request.Filter != null)
            {
                // Filter by name
                if (!string.IsNullOrEmpty(request.Filter.ContainsText))
                {
                    var searchText = request.Filter.ContainsText.ToLower();
                    users2 = users2.Where(row => row.UserName.ToLower().Contains(searchText)).ToList();
                }

                bool startDateFilter = DateTime.TryParse(request.Filter.DateRangeStart, out DateTime dateRangeStart);
                bool endDateFilter = DateTime.TryParse(request.Filter.DateRangeEnd, out DateTime dateRangeEnd);

                // Filter by date range
                // We want users who registered within the date range, or
                // users who are currently logged in (active).
                if (endDateFilter)
                {
                    // Here the login attempt must also fall inside the range. Because a row with
                    // Status "Active" always passes, this branch narrows only the disabled
                    // listing. Without ShowDisabled every loaded row is active.
                    users2 = users2.Where(row => (row.CreatedDt >= dateRangeStart && row.CreatedDt <= dateRangeEnd)
                    || (row.LastLoginAttemptDate >= dateRangeStart && row.LastLoginAttemptDate <= dateRangeEnd)
                    || row.Status == "Active").ToList();
                }
                else if (startDateFilter)
                {
                    users2 = users2.Where(row => row.CreatedDt >= dateRangeStart
                    || row.LastLoginAttemptDate >= dateRangeStart).ToList();
                }
            }

            if (request.IncludeAll)
            {
                users = users2.Select(u => new ObjectInfo(u));
            }
            else
            {
                // A null or empty Sites collection marks a user as root-level.
                users = users2.Where(u => u.Sites == null || u.Sites.Count == 0).Select(u => new ObjectInfo(u));
            }

            // Remove the duplicated records
            var infoArray = users.ToArray();
            // Users are grouped by ObjectID and the first of each group kept, so the result has no
            // repeated IDs.
            var infoResult = from row in infoArray
                             group row by row.ObjectID into grp
                             select grp.First();

            return infoResult.ToArray();
        }

        /// <summary>
        /// Lists root templates from GetAllRootTemplates. Name and date filters are applied lazily
        /// and run at the final ToArray.
        /// </summary>
        private ObjectInfo[] GetRootTemplates(UnitOfWorkScope unitOfWork, GetObjectContentsRequest request)
        {
            IEnumerable<Template> templates = GetAllRootTemplates(request.IncludeAll);

            IEnumerable<ObjectInfo> ret = null;

            // now try to filter by date and name
            if (request.Filter != null)
            {
                bool startDateFilter = DateTime.TryParse(request.Filter.DateRangeStart, out DateTime dateRangeStart);
                bool endDateFilter = DateTime.TryParse(request.Filter.DateRangeEnd, out DateTime dateRangeEnd);

                // Filter by name
                if (!string.IsNullOrEmpty(request.Filter.ContainsText))
                {
                    var searchText = request.Filter.ContainsText.ToLower();
                    // Template names are matched case-insensitively as substrings.
                    templates = templates.Where(t => t.Name.ToLower().Contains(searchText));
                }

                // Filter by date range
                // We want templates within the date range
                if (endDateFilter)
                {
                    // A template passes if either its creation or its last update falls inside the
                    // range. For example, a template created in 2019 and updated on 2020-03-04
                    // passes a March 2020 range.
                    templates = templates.Where(t => (t.CreatedDt >= dateRangeStart && t.CreatedDt <= dateRangeEnd) || (t.UpdatedDt >= dateRangeStart && t.UpdatedDt <= dateRangeEnd));
                }
                else if (startDateFilter)
                {
                    // With only a start date, creation or update on or after it is enough.
                    templates = templates.Where(t => t.CreatedDt >= dateRangeStart || t.UpdatedDt >= dateRangeStart);
                }
            }

            ret = templates.Select(t => new ObjectInfo(t));

            return ret.ToArray();
        }
    }
}
