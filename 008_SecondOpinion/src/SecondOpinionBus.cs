/*
 * Answers access questions about users, sites, patients, shares, templates and files, reads and
 * checks application settings, maps document and community files to paths under the documents
 * folder, and builds their thumbnails and previews. Access checks rest on GetUserAccessibleSites
 * and getSitesRecursive, which walk the Site.Sites tree. The setting getters read the replaceable
 * _Configuration, so assigning Configuration redirects them all. Paths pass through
 * CombineWithinFolder; images are resized with System.Drawing, while videos go to ffmpeg and
 * exiftool in the assembly's folder. Instance gives each thread or web request its own bus, and
 * the session name lives in a thread-static field or in HttpContext.Items.
 */
using MiteRen.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using MiteRen.Dal;
using System.Configuration;
using System.Web;
using System.IO;
using System.Drawing;
using log4net;
using System.Reflection;
using LanraZo.Util;
using SecondOpinion.LicensingExtension;
using SecondOpinion.PasswordPolicy;
using SecondOpinion.PasswordPolicy.StrategyMap;
using System.Diagnostics;
using System.Threading;

namespace SecondOpinion
{
    /// <summary>
    /// Per-instance state is only the configuration source, the logger, Dal and the two lazily
    /// built handlers; the session name and the thread's bus live in thread-static fields or
    /// HttpContext.Items instead. None of the members take a lock.
    /// </summary>
    public class SecondOpinionBus : MiteRen.IMiteRenBus
    {
        /// <summary>
        /// ThreadStatic gives each thread its own slot; the null initializer runs only for the
        /// first thread, but null is also the default every other thread starts with.
        /// </summary>
        [ThreadStatic]
        static MiteRen.IMiteRenBus _Instance = null;

        /// <summary>
        /// Defaults to the logger created in _Log; Log.Info in the document video preview path goes
        /// through this property, so a replacement set here receives those messages.
        /// </summary>
        public ILog Log
        {
            get
            {
                return _Log;
            }
            set
            {
                _Log = value;
            }
        }

        /// <summary>
        /// When creating a server-side http service, I need a mechanism to access the Configuration and Die objects outside the Web environment
        /// so Setting Configuration here makes my service work.  However, if the simple Configuration object is set here, in a web context (when used by the Web server)
        /// my object does not have access to the Web Managements Configuration using the ConfigurationManager class (such that things such as the MachinsConfig are not availible)
        /// So the simplest way I know of to deal with this is to use a wrapper around ConfigurationManager such that the simple "Configuration" object is actually usable in both a 
        /// web context (as an instance of ConfigurationManager) or in a service context, as an instance of ConfigurationManagerWrapper.
        /// </summary>
        public IConfigurationManager Configuration
        {
            get
            {
                return _Configuration;
            }

            set
            {
                _Configuration = value;
            }
        }
        
        /// <summary>
        /// log4net renders a property value by calling ToString when an event is logged, so this
        /// object, stored as the USER property, yields the session name of whichever request is
        /// current at that moment, or the empty string outside a request or before a name is set.
        /// </summary>
        protected class HttpContextSessionNameProvider
        {
            public override string ToString()
            {
                if (HttpContext.Current != null && HttpContext.Current.Items["SessionName"] != null)
                    return HttpContext.Current.Items["SessionName"].ToString();
                return string.Empty;
            }
        }

        /// <summary>
        /// Outside a request the name is per thread; inside one it is kept in HttpContext.Items
        /// under SessionName and so lasts only for that request. In a request where no name was set
        /// the getter returns null, not the thread-static value.
        /// </summary>
        public string SessionName
        {
            get
            {
                if (HttpContext.Current == null)
                    return _SessionName;
                else if (HttpContext.Current != null && HttpContext.Current.Items["SessionName"] != null)
                    return HttpContext.Current.Items["SessionName"].ToString();
                else
                    return null;
            }
            set
            {
                if (HttpContext.Current == null)
                {
                    _SessionName = value;
                    // A plain string is stored, so log lines on this thread show the name as of
                    // this assignment until the setter runs again.
                    log4net.ThreadContext.Properties["USER"] = _SessionName;
                }
                else
                {
                    HttpContext.Current.Items["SessionName"] = value;
                    // The provider is stored rather than the value because ThreadContext belongs
                    // to the thread while the name belongs to the request; each log event reads
                    // HttpContext.Current afresh through ToString.
                    log4net.ThreadContext.Properties["USER"] = new HttpContextSessionNameProvider();
                }
            }
        }

        ISecondOpinionDal _MiteRenDal;
        /// <summary>
        /// Created as a SecondOpinionDal on first read and reused by this bus afterwards; assigning
        /// it lets a caller supply another ISecondOpinionDal for every later Dal call.
        /// </summary>
        public ISecondOpinionDal Dal
        {
            get
            {
                if (_MiteRenDal == null)
                    _MiteRenDal = new SecondOpinionDal();

                return _MiteRenDal;
            }
            set
            {
                _MiteRenDal = value;
            }
        }
        
        /// <summary>
        /// Each thread starts with null; AuditEntry and the SessionName getter read this field
        /// whenever no HttpContext is present.
        /// </summary>
        [ThreadStatic] static string _SessionName = null;

        /// <summary>
        /// Outside a web request there is one bus per thread, created lazily. Inside a request the
        /// bus is kept in HttpContext.Items under "CommerceBus", one per request. The setter only
        /// affects the thread-static slot.
        /// </summary>
        public static MiteRen.IMiteRenBus Instance
        {
            get
            {
                if (HttpContext.Current == null)
                {
                    // Created lazily per thread and kept for the life of the thread, so later
                    // calls on the same thread share this bus, its Dal and its handlers.
                    if (_Instance == null)
                        _Instance = new SecondOpinionBus();
                    return _Instance;
                }
                else if (HttpContext.Current.Items["CommerceBus"] != null)
                    return (SecondOpinionBus)HttpContext.Current.Items["CommerceBus"];
                else
                {
                    SecondOpinionBus bus = new SecondOpinionBus();
                    // Stored so every later Instance call in the same request returns this bus;
                    // Items is discarded with the request, so the next request starts with a new
                    // one.
                    HttpContext.Current.Items["CommerceBus"] = bus;
                    return bus;
                }
            }
            set { _Instance = value; }
        }
        /// <summary>
        /// Writes a cookie called Name holding Value that expires one day after the server's local
        /// time; the name passed to the HttpCookie constructor is replaced at once by Name.
        /// </summary>
        public void set_ServiceCookie(string Name, string Value, HttpResponse Response)
        {
            HttpCookie ck = new HttpCookie("MyServiceCookie");  //create a cookie
            ck.Name = Name;
            ck.Value = Value;
            ck.Expires = System.DateTime.Now.AddDays(1);        //create a 24 hour cookie
            // SetCookie updates a cookie of the same name already in the response rather than
            // adding a second one.
            Response.SetCookie(ck);                             //save it
        }

        /// <summary>
        /// GetCurrentMethod inside a field initializer returns the constructor, whose DeclaringType
        /// is SecondOpinionBus, so the logger is named after this class.
        /// </summary>
        ILog _Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Each new bus starts with a ConfigurationManagerWrapper; the setting getters all read
        /// this field, so assigning Configuration switches every one of them at once.
        /// </summary>
        IConfigurationManager _Configuration = new ConfigurationManagerWrapper();


        /// <summary>
        /// Protected, so instances come only through Instance and New (and MiteRen.MiteRenBus may
        /// derive from it).
        /// </summary>
        protected SecondOpinionBus()
        {
        }

        /// <summary>
        /// A bus of its own, apart from the per-thread or per-request Instance, for a using block.
        /// </summary>
        public static ISecondOpinionBus New()
        {
            // Not stored in the thread-static slot or in HttpContext.Items, so its Dal and
            // handlers are separate from those of Instance.
            return new SecondOpinionBus();
        }

        /// <summary>
        /// The bus holds nothing to release; the data contexts belong to UnitOfWorkScope.
        /// </summary>
        public void Dispose()
        {
        }

        public void SetSessionVar_UserHasPeerReviewAttr(User user)
        {
            // Reads PeerReviewAttr from the passed object as it is; nothing is reloaded from the
            // database.
            SetSessionVar_UserHasPeerReviewAttr(user.PeerReviewAttr);
        }

        public void SetSessionVar_UserHasPeerReviewAttr(bool userHasPeerReviewAttr)
        {
            // Outside a web request nothing is stored and the call has no effect.
            if (HttpContext.Current != null)
            {
                if (HttpContext.Current.Session != null)
                {
                    // With session state the flag outlives the request and is seen by later
                    // requests of the same session.
                    HttpContext.Current.Session["UserHasPeerReviewAttr"] = userHasPeerReviewAttr;
                }
                else
                {
                    // Without session state the flag is kept in Items, so it is gone when the
                    // current request ends.
                    HttpContext.Current.Items["UserHasPeerReviewAttr"] = userHasPeerReviewAttr;
                }
            }
        }


        /// <summary>
        /// Get the default site for a user.  Call GetUserAccessibleSites if you need a list of all sites a user can access.
        /// </summary>
        /// <param name="user">User whose sites are requested.</param>
        /// <returns>The first site a person is assigned or member or the first site assigned as a default.</returns>
        public Site GetDefaultSite(User user)
        {
            Site site = null;

            // The user is reloaded in this scope; only UserID of the passed object is used, so its
            // DefaultSite and Sites are read fresh.
            using (var uow = new UnitOfWorkScope())
            {
                // Assumes a user with this UserID exists; dbUser is dereferenced on the next step.
                User dbUser = uow.DbContext.Users
                    .Where(x => x.UserID == user.UserID)
                    .FirstOrDefault();

                //if the user is already in the proper site, return the first one
                site = dbUser.DefaultSite;
                // A stored DefaultSite wins outright, even when the role rules of
                // GetUserAccessibleSites would not list it.
                if (site == null)
                {
                    List<Site> sites = GetUserAccessibleSites(dbUser).ToList();

                    // With an empty list getTopSite returns null, so a user with neither a default
                    // nor any accessible site gets null.
                    site = this.getTopSite(sites);
                }
            }

            return site;
        }

        /// <summary>
        /// Gets the top site of a site collection if any top-level sites exist.  Otherwise, gets the first site in the collection.
        /// </summary>
        /// <param name="sites"></param>
        /// <returns></returns>
        private Site getTopSite(List<Site> sites)
        {
            // Null and empty lists both give null, so callers must handle a user with no sites.
            if(sites == null || sites.Count == 0)
            {
                return null;
            }

            // A top site is one whose ParentSite is null, and list order decides between several:
            // for B (parent A), C (no parent), D (no parent) the result is C.
            List<Site> topSites = sites.Where(s => s.ParentSite == null).ToList();

            if(topSites.Count > 0)
            {
                return topSites.First();
            }

            //no top sites
            return sites.First();
        }

        /// <summary>
        /// Get a list of all sites this user can access.   Users can access sites directly assigned to the user, sites that reference him within a patient shared, referral shared, or document shared, or sites that are sub-sites of sites referenced in that group.
        /// </summary>
        /// <param name="user">User whose sites are requested.</param>
        /// <returns>A list of sites.</returns>
        public IEnumerable<Site> GetUserAccessibleSites(User user)
        {
            IEnumerable<Site> sites = null;

            // Roles is a comma-separated list matched token by token, case-sensitive and without
            // trimming, so "editor, serviceadmin" does not match because of the space. The first
            // matching role wins: serviceadmin, then supersiteadmin, then patientuser, then all
            // others.
            if (user.Roles.Split(',').Contains("serviceadmin"))
                sites = Dal.GetSites();
            else if (user.Roles.Split(',').Contains("supersiteadmin"))
            {
                // Starts from the directly assigned sites and adds every descendant of each; Union
                // drops repeated objects, so a site reached through two assigned parents appears
                // once.
                IEnumerable<Site> tempSites = user.Sites.ToList();
                foreach (Site site in user.Sites.ToList())
                {
                    // ToList runs getSitesRecursive now, but the Union chain itself stays lazy
                    // until the caller enumerates it.
                    tempSites = tempSites.Union(getSitesRecursive(site).ToList());
                }

                sites = tempSites; 
            }
            else if (user.Roles.Split(',').Contains("patientuser"))
            {
                // A patient user's record is found through Patient.PatientUser, using
                // UnitOfWorkScope.Current here rather than a new scope as GetDefaultSite does.
                Patient patient = UnitOfWorkScope.Current.DbContext.Patients
                    .Where(x => x.PatientUser != null && x.PatientUser.UserID == user.UserID).FirstOrDefault();

                if (patient != null)
                {
                    // A patient user with a patient record sees only that patient's site, even
                    // when other sites are assigned directly.
                    sites = new List<Site>() { patient.Site };
                    return sites;
                }

                // A patient user without a patient record falls back to the directly assigned
                // sites, like any other role.
                sites = user.Sites;
            }
            else
            {
                // Other roles get only directly assigned sites; unlike supersiteadmin, no
                // descendants are added.
                sites = user.Sites;
            }

            return sites;
        }

        /// <summary>
        /// Gets a list of all sites that are sub-sites to the given site.
        /// </summary>
        /// <param name="site"></param>
        /// <returns></returns>
        public IList<Site> getSitesRecursive(Site site)
        {
            // Returns the descendants of site, never site itself: for A with children B and C, and
            // D under B, the result for A is B, C and D. The tree must be free of cycles, because
            // each child is recursed into.
            IList<Site> localSites = new List<Site>();

            if (site == null)
            {
                // A null site, such as the result of a failed lookup in IsDescendantOfSite, gives
                // an empty list.
                return localSites;
            }

            // Union with the empty list copies the direct children while dropping repeated
            // objects.
            localSites = localSites.Union(site.Sites).ToList();   //add all direct child sites to this list

            if (site.Sites.Count() > 0)
            {
                //for each of those child sites, find their child sites recursively
                foreach (Site childSite in site.Sites)
                {
                    // Each call returns a new list, so the caller may change it;
                    // getSiteDescendents relies on this when it removes entries.
                    localSites = localSites.Union(getSitesRecursive(childSite)).ToList();
                }
            }

            return localSites;
        }

        /// <summary>
        /// returns a list of all sites under a site excluding sites that are not shared by the user
        /// </summary>
        /// <param name="site"></param>
        /// <param name="currentUser"></param>
        /// <param name="excludeShares">ignore user share sites</param>
        /// <returns></returns>
        public IList<Site> getSiteDescendents(Site site, User currentUser, bool excludeShares=false)
        {
            // Starts from every descendant of site, excluding site itself, then keeps those
            // UserHasAccessToSite allows; excludeShares=true ignores access that comes only from
            // shares.
            IList<Site> descendents = getSitesRecursive(site);
            IList<Site> exclude = new List<Site>();

            foreach (Site s in descendents)
            {
                if (!UserHasAccessToSite(currentUser, s, excludeShares))
                {
                    // Removals are collected first because changing descendents inside its own
                    // foreach would throw InvalidOperationException.
                    exclude.Add(s);
                }
            }
            foreach (Site s in exclude)
            {
                // Remove works on the list getSitesRecursive built for this call, so nothing
                // shared with other callers is altered.
                descendents.Remove(s);
            }
            return descendents;
        }

        // boolean to check if a user is a descendent of a site
        public bool IsPatientUserDescendantOfSite(User user, int parentSiteId)
        {
            // Finds the patient record whose PatientUser is this user, then checks whether that
            // patient's site is parentSiteId itself or lies anywhere below it.
            using (var uow = new UnitOfWorkScope())
            {
                Patient p = uow.DbContext.Patients
                                .Where(x => x.PatientUser.UserID == user.UserID)
                                .FirstOrDefault();
                if (p != null)
                {
                    // Matching site IDs count as descendant, so a patient directly in the parent
                    // site returns true.
                    if (p.Site.SiteID == parentSiteId)
                    {
                        return true;
                    }
                    else
                    {
                        Site s = uow.DbContext.Sites
                                .Where(x => x.SiteID == parentSiteId)
                                .FirstOrDefault();
                        // An unknown parentSiteId yields a null s and so an empty list, which
                        // gives false.
                        IList<Site> descendents = getSitesRecursive(s);
                        foreach (Site d in descendents)
                        {
                            if (d.SiteID == p.Site.SiteID)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            // Also reached when the user has no patient record.
            return false;
        }

        // boolean to check if a site is a descendent of a site
        public bool IsDescendantOfSite(int siteId, int parentSiteId)
        {
            using (var uow = new UnitOfWorkScope())
            {
                    // A site counts as its own descendant: IsDescendantOfSite(5, 5) is true
                    // without any lookup. Otherwise the parent is loaded and its whole subtree
                    // scanned for siteId.
                    if (siteId == parentSiteId)
                    {
                        return true;
                    }
                    else
                    {
                        // No site with parentSiteId gives null, which getSitesRecursive turns into
                        // an empty list and so a false result.
                        Site s = uow.DbContext.Sites
                                .Where(x => x.SiteID == parentSiteId)
                                .FirstOrDefault();
                        IList<Site> descendents = getSitesRecursive(s);
                        foreach (Site d in descendents)
                        {
                            if (d.SiteID == siteId)
                            {
                                return true;
                            }
                        }
                    }
            }
            return false;
        }
 
        /// <summary>
        /// By role: serviceadmin reaches every site; supersiteadmin reaches assigned sites and all
        /// their descendants; others reach only assigned sites, plus, for a patient user, the site
        /// of their patient record. Unless excludeShares is set, a site named in one of the user's
        /// shares, or a direct child of such a site, is also reached.
        /// </summary>
        public bool UserHasAccessToSite(User user, Site site, bool excludeShares=false)
        {
            if (user.Roles.Split(',').Contains("serviceadmin"))
                return true;
            else if (user.Roles.Split(',').Contains("supersiteadmin"))
            {
                // The same set GetUserAccessibleSites builds for supersiteadmin: assigned sites
                // plus every descendant.
                IEnumerable<Site> userAccessibleSites = user.Sites.ToList();

                foreach (Site s in user.Sites.ToList())
                {
                    userAccessibleSites = userAccessibleSites.Union(getSitesRecursive(s).ToList());
                }

                // Matches by SiteID rather than by object, so a Site instance loaded elsewhere
                // still matches.
                bool hasAccess = userAccessibleSites.SingleOrDefault(s => s.SiteID == site.SiteID) != null;
                if(!hasAccess && !excludeShares)
                {
                    // Shares reach one level only. With a share on A, B under A and C under B,
                    // sites A and B pass through the share but C does not.
                    if (user.Shares.Any(us => us.Sites.Any(uss=>uss.SiteID==site.SiteID || uss.Sites.Any(usss=>usss.SiteID == site.SiteID))))
                    {
                        return true;
                    }
                }
                return hasAccess;
            }
            else
            {
                // Roles other than supersiteadmin match only directly assigned sites; a child of
                // an assigned site is not reached here.
                bool hasAccess = user.Sites.SingleOrDefault(s => s.SiteID == site.SiteID) != null;
                if (!hasAccess && !excludeShares)
                {
                    if (user.Shares.Any(us => us.Sites.Any(uss => uss.SiteID == site.SiteID || uss.Sites.Any(usss => usss.SiteID == site.SiteID))))
                    {
                        return true;
                    }
                }

                //for patient users
                if (!hasAccess)
                {
                    // Only reached when neither assignment nor share gave access; the patient
                    // record's site is the last way in, and a user without a patient record ends
                    // with false.
                    using (var uow = new UnitOfWorkScope())
                    {
                        Patient currentpatient = uow.DbContext.Patients
                            .Where(x => x.PatientUser != null && x.PatientUser.UserID == user.UserID).FirstOrDefault();

                        if (currentpatient != null)
                        {
                            return currentpatient.Site.SiteID == site.SiteID;
                        }
                    }
                }

                return hasAccess;
            }
        }

        /// <summary>
        /// serviceadmin passes; anyone else needs the share among user.Shares, matched by ShareID.
        /// </summary>
        public bool UserHasAccessToShare(User user, Share share)
        {
            if (user.Roles.Split(',').Contains("serviceadmin"))
                return true;
            else
                return user.Shares.SingleOrDefault(s => s.ShareID == share.ShareID) != null;
        }

        public bool UserHasAccessToTemplate(User user, Template template)
        {
            if (user.Roles.Split(',').Contains("serviceadmin"))
                return true;
            else
            {
                // A template that does not propagate is reached only through its own site.
                List<Site> userAccessibleSites = new List<Site>() { template.Site };
                if (template.propagate)
                {
                    // A propagating template is also reached through any descendant of its site
                    // that the user reaches without shares; getSiteDescendents has already dropped
                    // the others.
                    userAccessibleSites = getSiteDescendents(template.Site, user, true).ToList();
                    userAccessibleSites.Add(template.Site);
                }
                              
                // excludeShares=true here, so a share alone never grants a template; one reachable
                // site in the list is enough.
                return userAccessibleSites.Any(ts => UserHasAccessToSite(user, ts, true));
            }
        }

        /// <summary>
        /// A private file (no site) is its owner's; a site file is for users of its site, or of a
        /// site below it when it propagates.
        /// </summary>
        public bool UserHasAccessToCommunityFile(User user, CommunityFile communityFile)
        {
            // For a propagating site file, getSiteDescendents counts shares, so reaching any one
            // descendant of the file's site, even only through a share, grants access.
            return communityFile.Site == null
                ? communityFile.MyOwner != null && communityFile.MyOwner.UserID == user.UserID
                : UserHasAccessToSite(user, communityFile.Site) || (communityFile.propagate && getSiteDescendents(communityFile.Site, user).Any());
        }

        /// <summary>
        /// Site access is narrowed by RestrictedByPatient (the patient must be in user.Patients),
        /// by RestrictedSpecialist (a referral specialty must match) and by security groups
        /// (UserHasAccessToPatientByTeam). A failure at any step can still be overturned by a share
        /// naming the user or, for a patient user, by the patient being their own record.
        /// </summary>
        public bool UserHasAccessToPatient(User user, Patient patient)
        {
            if (user.Roles.Split(',').Contains("serviceadmin"))
                return true;
            else
            {
                bool hasAccess = UserHasAccessToSite(user, patient.Site);
                if (hasAccess)
                {
                    if (user.RestrictedByPatient)
                    {
                        // Replaces rather than combines: with RestrictedByPatient only the
                        // explicit patient list decides, though this branch runs only when site
                        // access held.
                        hasAccess = UserHasRestrictedPatientID(user, patient.PatientID);
                    }

                    if (user.RestrictedSpecialist)
                    {
                        // Combined with the earlier result, so a user restricted both by patient
                        // and by specialty needs both to pass.
                        hasAccess = hasAccess && GetRestrictedBySpecialtyMatch(user, patient);
                    }
                    if (hasAccess)
                    {
                        // Only run when the earlier checks passed; a user in no security group
                        // passes here unchanged.
                        hasAccess = UserHasAccessToPatientByTeam(user, patient);
                    }
                }

                if (!hasAccess)
                {
                    // The fallback runs for any user who failed above, including one whose site
                    // access was removed by a restriction, so a share naming the user reopens
                    // access.
                    using (var uow = new UnitOfWorkScope())
                    {
                        // Shares are searched in order: on the patient, then on any of its
                        // referrals, then on any of its documents; the first hit stops the search.
                        hasAccess = patient.Shares.Any(ps => ps.Users.Any(psu => psu.UserID == user.UserID));

                        if (!hasAccess)
                        {
                            hasAccess = patient.Referrals.Any((Referral pr) => pr.Shares.Any((Share pru) => pru.Users.Any((User pruu) => pruu.UserID == user.UserID)));

                            if (!hasAccess)
                            {
                                hasAccess = patient.Documents.Any(pd => pd.Shares.Any(pds => pds.Users.Any(pdsu => pdsu.UserID == user.UserID)));
                            }
                        }

                        // A patient user always reaches the patient record linked to their own
                        // account.
                        if (!hasAccess && user.Roles.Split(',').Contains("patientuser"))
                        {
                            if (patient.PatientUser != null && patient.PatientUser.UserID == user.UserID)
                            {
                                hasAccess = true;
                            }
                        }
                    }
                }
                

                return hasAccess;
            }
        }

        public bool GetRestrictedBySpecialtyMatch(User user, Document document)
        {
            // True when the document belongs to a referral whose specialty has a doctor who is
            // this user or any doctor flagged isAllSpecialties; a document with no referral gives
            // false.
            return document.Referral != null && document.Referral.Specialty.Doctors.Any(d => d.User.UserID == user.UserID || d.isAllSpecialties);
        }

        public bool GetRestrictedBySpecialtyMatch(User user, Referral referral)
        {
            // A null referral gives false; otherwise the same doctor test as the document
            // overload.
            return referral != null && referral.Specialty.Doctors.Any(d => d.User.UserID == user.UserID || d.isAllSpecialties);
        }

        public bool GetRestrictedBySpecialtyMatch(User user, Patient patient)
        {
            // True when any referral of the patient passes the doctor test; null or empty
            // Referrals give false.
            return patient.Referrals != null && patient.Referrals.Any(pr => pr.Specialty.Doctors.Any(d => d.User.UserID == user.UserID || d.isAllSpecialties));
        }

        public bool UserHasRestrictedPatientID(User user, int patientID)
        {
            // Matches by PatientID against the user's explicit patient list, so an empty list
            // denies every patient.
            return user.Patients.Any(x => x.PatientID == patientID);
        }

        public bool UserHasAccessToPatientByTeam(User userNeedingAccess, Patient patientToAccess)
        {
            // Restriction applies only when the user belongs to at least one security group; with
            // none, or a null RestrictedByGroups, the answer is true. Otherwise some security
            // group must list the patient or list the patient's site under PatientsOfSites; plain
            // groups count for nothing. With G1 (security, PatientsOfSites site 7) and G2 (plain,
            // listing the patient), a patient at site 7 passes through G1, and one elsewhere fails
            // despite G2.
            return userNeedingAccess.RestrictedByGroups != null && userNeedingAccess.RestrictedByGroups.Any(x => x.IsSecurityGroup) ? userNeedingAccess.RestrictedByGroups.Any(x => x.IsSecurityGroup && (x.Patients.Any(y => y.PatientID == patientToAccess.PatientID) || x.PatientsOfSites.Any(y => y.SiteID == patientToAccess.Site.SiteID)))
                : true; 
        }

        public bool UserHasAccessToUserByTeam(User userNeedingAccess, User userToAccess)
        {
            // Same rule for users: with any security group, one of them must list the target in
            // Users, or list under UsersOfSites a site the target is assigned to.
            return userNeedingAccess.RestrictedByGroups != null && userNeedingAccess.RestrictedByGroups.Any(x => x.IsSecurityGroup) ? userNeedingAccess.RestrictedByGroups.Any(x => x.IsSecurityGroup && (x.Users.Any(y => y.UserID == userToAccess.UserID) || x.UsersOfSites.Any(y => userToAccess.Sites.Any(z => z.SiteID == y.SiteID))))
                : true;
        }

        /// <summary>
        /// A document is Full when public and None when private or null; this overload never yields
        /// Half.
        /// </summary>
        public PublicPrivateViewStatus GetPublicPrivateViewStatus(Document document)
        {
            if (document != null)
            {
                if (document.isPublicViewable)
                {
                    return PublicPrivateViewStatus.Full;
                }
            }

            return PublicPrivateViewStatus.None;
        }

        public PublicPrivateViewStatus GetPublicPrivateViewStatus(Referral referral)
        {
            //Full Tri State is Public/Private
            //Half Tri State is Mixed
            //Nothing Tri State is n/a

            if (referral != null)
            {
                //File > Files Public and or Files Private.
                //Condition = Referral isPublicViewable OR.... “Files Public and or Files Private”

                bool hasAnyFile = referral.Documents != null && referral.Documents.Count > 0;
                bool hasPrivateFile = hasAnyFile ? referral.Documents.Any(x => !x.isPublicViewable) : false;
                // The flags form one number: 4 for a public referral, 2 for having files, 1 for
                // any private file. Cases: 2, a private referral whose files are all public, Half;
                // 4, public with no files, Full; 6, public with all files public, Full; 7, public
                // with a private file, Half. Any other value, such as 0 (private, no files) or 3
                // (private with a private file), falls through to None.
                int _cond = 0;
                if (referral.isPublicViewable) _cond += 4;
                if (hasAnyFile) _cond += 2;
                if (hasPrivateFile) _cond += 1;

                switch (_cond)
                {
                    case 2: return PublicPrivateViewStatus.Half;
                    case 4: return PublicPrivateViewStatus.Full;
                    case 6: return PublicPrivateViewStatus.Full;
                    case 7: return PublicPrivateViewStatus.Half;
                }
            }

            return PublicPrivateViewStatus.None;
        }

        public PublicPrivateViewStatus GetPublicPrivateViewStatus(Patient patient)
        {
            //Full Tri State is Public/Private
            //Half Tri State is Mixed
            //Nothing Tri State is n/a

            //Private >
            //Patient Has 1 (or more) Referrals that are not public  ...AND... 
            //Patient Has 1 (or more) Files that are not public.

            //Mixed >
            //patient has 1 or more referrals that are not public ...AND...
            //Patient has 1 or more Files that are public

            if (patient != null)
            {
                bool hasAnyRefs = patient.Referrals != null && patient.Referrals.Count > 0;
                bool hasAnyFile = patient.Documents != null && patient.Documents.Count > 0;
                bool hasPublicFile = patient.Documents != null ? patient.Documents.Any(x => x.isPublicViewable) : false;
                bool hasPrivateFile = patient.Documents != null ? patient.Documents.Any(x => !x.isPublicViewable) : false;
                bool hasPublicRef = patient.Referrals != null ? patient.Referrals.Any(x => x.isPublicViewable) : false;
                bool hasPrivateRef = patient.Referrals != null ? patient.Referrals.Any(x => !x.isPublicViewable) : false;
                // Six flags add up to one number: 32 has referrals, 16 has files, 8 a public file,
                // 4 a private file, 2 a public referral, 1 a private referral. With referrals
                // present one of 2 or 1 is always set, so 56 and 60 cannot arise and break to
                // None.
                int _cond = 0;
                if (hasAnyRefs) _cond += 32;
                if (hasAnyFile) _cond += 16;
                if (hasPublicFile) _cond += 8;
                if (hasPrivateFile) _cond += 4;
                if (hasPublicRef) _cond += 2;
                if (hasPrivateRef) _cond += 1;

                switch (_cond)
                {
                    case 56: break;
                    case 60: break;

                    // 24, only files and all public, gives Full; 58, public referrals with public
                    // files, gives Full; 28, files of both kinds and no referrals, gives Half.
                    case 24: return PublicPrivateViewStatus.Full;
                    case 58: return PublicPrivateViewStatus.Full;
                    case 28: return PublicPrivateViewStatus.Half;

                    // All Half: 35 referrals of both kinds, no files; 54 public referrals, private
                    // files; 55 mixed referrals, private files; 57 private referrals, public
                    // files; 59 mixed referrals, public files; 61 private referrals, mixed files;
                    // 62 public referrals, mixed files; 63 everything mixed.
                    case 35:
                    case 54:
                    case 55:
                    case 57:
                    case 59:
                    case 61:
                    case 62:
                    case 63:
                        return PublicPrivateViewStatus.Half;
                    // 34, only public referrals and no files, gives Full. Unlisted values end as
                    // None, e.g. 20 only private files, 33 only private referrals, 53 private
                    // referrals with private files.
                    case 34:
                        return PublicPrivateViewStatus.Full;
                }
            }

            return PublicPrivateViewStatus.None;
        }

        
        /// <summary>
        /// Only serviceadmin is tested token by token; the later branches compare the whole Roles
        /// string, so they apply only to a user holding exactly that one role. Any other Roles
        /// value gives false.
        /// </summary>
        public bool UserHasAccessToUser(User userAccessing, User userToBeAccessed)
        {
            if (userAccessing.Roles.Split(',').Contains("serviceadmin"))
                return true;

            bool hasAccess = false;
            

            if (userAccessing.Roles == "serviceadmin")
            {
                hasAccess = true;
            }
            else if (userAccessing.Roles == "supersiteadmin")
            {
                IList<Site> mySiteDescendents = GetUserAccessibleSites(userAccessing).ToList();
                if (mySiteDescendents.Count > 0)
                {
                    List<Site> sites = mySiteDescendents.ToList();
                    // Matches by SiteID: true when at least one of the target's sites is among the
                    // accessing user's sites or their descendants.
                    hasAccess = sites.Where(s => userToBeAccessed.Sites.Any(utbas => utbas.SiteID == s.SiteID)).FirstOrDefault() != null ;

                }
                
            }
            else if (userAccessing.Roles == "siteadmin")
            {
                List <Site> sites = userAccessing.Sites.ToList();
                // No descendants here, so a target assigned only to a child of the siteadmin's
                // site is not reached.
                hasAccess = sites.Where(s => userToBeAccessed.Sites.Any(utbas => utbas.SiteID == s.SiteID)).FirstOrDefault() != null;

            }
            return hasAccess;

        }

        /// <summary>
        /// Returned as raw text; missing or empty throws ConfigurationErrorsException, and the
        /// value is not checked to be true or false.
        /// </summary>
        public string GetUseMorePatientFields()
        {
            string useCustomFields = _Configuration.AppSettings["UseMorePatientFields"];
            if (string.IsNullOrEmpty(useCustomFields))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"UseMorePatientFields\" value=\"...\"/> specifying true or false.");
            return useCustomFields;
        }

        /// <summary>
        /// Name of the category for list of phone carriers ie. ATT, Verizon, etc.
        /// </summary>
        /// <returns></returns>
        public string GetPhoneCarrierCategoryName()
        {
            string phoneCarrierCategoryName = _Configuration.AppSettings["PhoneCarrierCategoryName"];
            if (string.IsNullOrEmpty(phoneCarrierCategoryName))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"PhoneCarrierCategoryName\" value=\"...\"/> specifying the name of the phone carrier list in the categories table.");
            return phoneCarrierCategoryName;
        }

        /// <summary>
        /// Same pattern: any non-empty text passes and is returned as written.
        /// </summary>
        public string GetUseZoom()
        {
            string useZoom = _Configuration.AppSettings["UseZoom"];
            if (string.IsNullOrEmpty(useZoom))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"UseZoom\" value=\"...\"/> specifying true or false.");
            return useZoom;
        }

        /// <summary>
        /// Any non-empty text passes; the message names Online or Local, but no value is compared
        /// against them here.
        /// </summary>
        public string GetDocViewerType()
        {
            string docViewerType = _Configuration.AppSettings["DocViewerType"];
            if (string.IsNullOrEmpty(docViewerType))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"DocViewerType\" value=\"...\"/> specifying Online or Local.");
            return docViewerType;
        }

        public string GetZoomAutoCreateType()
        {
            string zoomAutoCreateType = _Configuration.AppSettings["ZoomAutoCreateType"];
            if (string.IsNullOrEmpty(zoomAutoCreateType))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"ZoomAutoCreateType\" value=\"...\"/> specifying Basic or Pro.");
            return zoomAutoCreateType;
        }

        /// <summary>
        /// If the decrypted text lacks account_id, the configured global credentials from
        /// GetZoomCredentials replace it: they are written into query-string form by
        /// encryptZoomCredentials and decrypted again, so the caller receives that form with
        /// account_id.
        /// </summary>
        public string decryptVMeetingCredentials(string Credentials)
        {
            string decryptedInfo = "";
            S3DSEncDec.S3DS s3ds = new S3DSEncDec.S3DS();

            try
            {
                decryptedInfo = s3ds.DecryptData(Credentials);
                if (!string.IsNullOrEmpty(decryptedInfo))
                {
                    if (!decryptedInfo.Contains("account_id"))
                    {
                        //Reencrypt 
                        VMeetingCredentialInfo info = GetZoomCredentials();
                        decryptedInfo = encryptZoomCredentials(info);
                        decryptedInfo = s3ds.DecryptData(decryptedInfo);
                    }

                }
            }

            catch (Exception e)
            {
            }

            // Any exception leaves decryptedInfo holding its last assigned value, which is the
            // empty string when the first DecryptData throws.
            return decryptedInfo;
        }

        public string encryptVMeetingCredentials(string Credentials)
        {
            string encryptedInfo = "";
            S3DSEncDec.S3DS s3ds = new S3DSEncDec.S3DS();

            try
            {
                encryptedInfo = s3ds.EncryptData(Credentials);
            }

            catch (Exception e)
            {
            }

            // The empty string when EncryptData throws, so callers read an empty result as
            // failure.
            return encryptedInfo;
        }



        /// <summary>
        /// Only VMeetingType.Zoom is handled; for any other type vMeetingInfo stays empty and the
        /// method returns null.
        /// </summary>
        public VMeetingCredentialInfo getVMeetingCredentials(Site site, VMeetingType Type)
        {
            VMeetingCredentialInfo vMeetingInfo = new VMeetingCredentialInfo();


            using (var uow = new UnitOfWorkScope())
            {
                switch (Type)
                {
                    case VMeetingType.Zoom:
                        // A null site or one set to UseGlobalZoomCredentials uses the credentials
                        // from configuration; otherwise the site's own credential whose
                        // CredentialType equals the enum's integer value.
                        if (site == null || site.UseGlobalZoomCredentials)
                        {
                            vMeetingInfo = GetZoomCredentials();
                        }
                        else
                        {
                            VMeetingCredential credential = site.VMeetingCredentials.Where(v => v.CredentialType == ((int)Type)).FirstOrDefault();
                            if (credential != null)
                            {
                                vMeetingInfo = parseZoomCredentials(decryptVMeetingCredentials(credential.Credentials));
                            }
                        }

                        break;
                }
            }

            // A result without HostUserId counts as no credentials, so a site with none stored, or
            // whose stored text lacks host_id, yields null.
            if (vMeetingInfo != null && !string.IsNullOrEmpty(vMeetingInfo.HostUserId))
                return vMeetingInfo;
            return null;

        }

        public VMeetingCredentialInfo getVMeetingCredentials(User user, VMeetingType Type)
        {

            VMeetingCredentialInfo vMeetingInfo = new VMeetingCredentialInfo();


            using (var uow = new UnitOfWorkScope())
            {
                // The user's own credential of this type comes first; without one the user's
                // default site is asked instead.
                VMeetingCredential credential = user.VMeetingCredentials.Where(v => v.CredentialType == ((int)Type)).FirstOrDefault();
                if (credential != null)
                {
                    vMeetingInfo = parseZoomCredentials(decryptVMeetingCredentials(credential.Credentials));
                }


                else
                {
                    // GetDefaultSite returns null when the user has no default or accessible site,
                    // which the site overload treats as a request for the global credentials.
                    vMeetingInfo = getVMeetingCredentials(GetDefaultSite(user), Type);   //check for site setting if any
                }
            }

            if (vMeetingInfo != null && !string.IsNullOrEmpty(vMeetingInfo.HostUserId))
                return vMeetingInfo;
            return null;


        }

        public string DecryptRingCentralCredentials(string Credentials)
        {
            string decryptedInfo = "";
            S3DSEncDec.S3DS s3ds = new S3DSEncDec.S3DS();

            try
            {
                decryptedInfo = s3ds.DecryptData(Credentials);
            }

            catch (Exception e)
            {
            }

            // Any exception yields the empty string, which GetRingCentralCredentials treats as no
            // credentials.
            return decryptedInfo;

        }

        public RingCentralCredentialInfo GetRingCentralCredentials()
        {
            // A missing setting, a failed decryption or unparsable JSON all leave this freshly
            // created object as the result; every exception is caught below.
            RingCentralCredentialInfo vRCInfo = new RingCentralCredentialInfo();
                        
            try
            {
                //Decrypt the encrypted ringcentral credentials stored in webconfig
                string RCCredentialsStr = _Configuration.AppSettings["RingCentralCredentials"];
                if (!string.IsNullOrEmpty(RCCredentialsStr))
                {
                    string decryptedInfo = DecryptRingCentralCredentials(RCCredentialsStr);
                    if (!string.IsNullOrEmpty(decryptedInfo))
                    {
                        vRCInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<RingCentralCredentialInfo>(decryptedInfo);
                    }
                }
            }
            catch (Exception e)
            {
            }
            return vRCInfo;

        }

       /// <summary>
       /// Pulls fields out of text like api_site=s&amp;api_key=k&amp;...&amp;host_id=h. Each
       /// pattern matches lazily up to the next '&amp;', so every field except host_id must be
       /// non-empty and followed by '&amp;'; host_id runs to the end of the line and must come
       /// last. For the example apiSite becomes s and HostUserId h; a field that is absent stays
       /// unset.
       /// </summary>
       private VMeetingCredentialInfo parseZoomCredentials(string ZoomCredentials)
        {
            VMeetingCredentialInfo vInfo = new VMeetingCredentialInfo();

            System.Text.RegularExpressions.Regex regexObj = new System.Text.RegularExpressions.Regex("api_site=.+?&");
            System.Text.RegularExpressions.Match matchObj = regexObj.Match(ZoomCredentials);
            if (matchObj.Length > 0)
            {
                // Replace strips the key and the trailing '&' from the matched text, so
                // api_site=s& becomes s.
                vInfo.apiSite = (matchObj.Value).Replace("api_site=", "").Replace("&", "");
            }

            regexObj = new System.Text.RegularExpressions.Regex("api_key=.+?&");
            matchObj = regexObj.Match(ZoomCredentials);
            if (matchObj.Length > 0)
            {
                vInfo.apiKey = (matchObj.Value).Replace("api_key=", "").Replace("&", "");
            }

            regexObj = new System.Text.RegularExpressions.Regex("api_secret=.+?&");
            matchObj = regexObj.Match(ZoomCredentials);
            if (matchObj.Length > 0)
            {
                vInfo.apiSecret = (matchObj.Value).Replace("api_secret=", "").Replace("&", "");
            }

            regexObj = new System.Text.RegularExpressions.Regex("account_id=.+?&");
            matchObj = regexObj.Match(ZoomCredentials);
            if (matchObj.Length > 0)
            {
                vInfo.AccountId = (matchObj.Value).Replace("account_id=", "").Replace("&", "");
            }

            regexObj = new System.Text.RegularExpressions.Regex("sdk_key=.+?&");
            matchObj = regexObj.Match(ZoomCredentials);
            if (matchObj.Length > 0)
            {
                vInfo.sdkKey = (matchObj.Value).Replace("sdk_key=", "").Replace("&", "");
            }

            regexObj = new System.Text.RegularExpressions.Regex("sdk_secret=.+?&");
            matchObj = regexObj.Match(ZoomCredentials);
            if (matchObj.Length > 0)
            {
                vInfo.sdkSecret = (matchObj.Value).Replace("sdk_secret=", "").Replace("&", "");
            }

            // '.' does not match a newline, so the host value ends at the first line break or at
            // the end of the string.
            regexObj = new System.Text.RegularExpressions.Regex("host_id=.*");
            matchObj = regexObj.Match(ZoomCredentials);
            if (matchObj.Length > 0)
            {
                vInfo.HostUserId = (matchObj.Value).Replace("host_id=", "");
            }

            return vInfo;

        }

        public VMeetingCredentialInfo GetZoomCredentials()
        {
            VMeetingCredentialInfo vZoomInfo = new VMeetingCredentialInfo();

            string zoomCredentialsStr = _Configuration.AppSettings["ZoomCredentials"];
            if (!string.IsNullOrEmpty(zoomCredentialsStr))
            {
                // Without a ZoomCredentials setting the empty object is returned, which the
                // getVMeetingCredentials overloads reject because HostUserId is empty.
                vZoomInfo = parseZoomCredentials(decryptVMeetingCredentials(zoomCredentialsStr));
            }
            return vZoomInfo;
        }


        public string encryptZoomCredentials(VMeetingCredentialInfo info)
        {
            // Fields are written in the order parseZoomCredentials reads, with host_id last
            // because its pattern runs to the end; sdk_key and sdk_secret are not written, so a
            // round trip through here drops them. A null field becomes an empty value.
            string credentialsStr = "api_site=" + info.apiSite + "&api_key=" + info.apiKey + "&api_secret=" + info.apiSecret + "&account_id=" + info.AccountId + "&host_id=" + info.HostUserId;

            return encryptVMeetingCredentials(credentialsStr);
        }

        /// <summary>
        /// All four values are read in one try block: if anything throws, including DecryptData on
        /// a missing or bad VScanPassword, every field is discarded and an empty VScanInfo is
        /// returned.
        /// </summary>
        public VScanInfo GetVScanInfo()
        {
            VScanInfo vScanInfo = new VScanInfo();
            try
            {
                S3DSEncDec.S3DS s3ds = new S3DSEncDec.S3DS();
                vScanInfo.VScanServiceURL = _Configuration.AppSettings["VScanServiceURL"];
                vScanInfo.VScanUserId = _Configuration.AppSettings["VScanUserId"];
                vScanInfo.VScanOrgId = _Configuration.AppSettings["VScanOrgId"];
                vScanInfo.VScanPassword = s3ds.DecryptData(_Configuration.AppSettings["VScanPassword"]);
            }
            catch (Exception e)
            {
                vScanInfo = new VScanInfo();
            }

            return vScanInfo;
        }

        public bool GetAllowLanguagePreference()
        {
            string Setting = _Configuration.AppSettings["AllowLanguagePreference"];
            // Missing or anything other than true/false, in any case, falls back to false: TRUE
            // gives true, yes gives false.
            if (Setting == null || (Setting.ToLower() != "true" && Setting.ToLower() != "false"))
            {
                Setting = "false";
            }
            return (Setting.ToLower() == "true");
        }
        public bool GetAllowRegisterPage()
        {
            string Setting = _Configuration.AppSettings["AllowRegisterPage"];
            // Default true: a missing key or text such as yes leaves the register page on; only
            // false, in any case, turns it off.
            if (Setting == null || (Setting.ToLower() != "true" && Setting.ToLower() != "false"))
            {
                Setting = "true";
            }
            return (Setting.ToLower() == "true");
        }
        public bool GetAllowMainSignInPage()
        {
            string Setting = _Configuration.AppSettings["AllowMainSignInPage"];
            // Default true; only an explicit false disables it.
            if (Setting == null || (Setting.ToLower() != "true" && Setting.ToLower() != "false"))
            {
                Setting = "true";
            }
            return (Setting.ToLower() == "true");
        }
        public bool GetAllowForgotPasswordPage()
        {
            string Setting = _Configuration.AppSettings["AllowForgotPasswordPage"];
            if (Setting == null || (Setting.ToLower() != "true" && Setting.ToLower() != "false"))
            {
                Setting = "true";
            }
            return (Setting.ToLower() == "true");
        }
        public bool GetAllowServices()
        {
            // Default true; only an explicit false, in any case, disables services.
            string Setting = _Configuration.AppSettings["AllowServices"];
            if (Setting == null || (Setting.ToLower() != "true" && Setting.ToLower() != "false"))
            {
                Setting = "true";
            }
            return (Setting.ToLower() == "true");
        }
        public bool GetAllowCommCenter()
        {
            string Setting = _Configuration.AppSettings["AllowCommCenter"];
            // Default false, like AllowLanguagePreference: only an explicit true enables it.
            if (Setting == null || (Setting.ToLower() != "true" && Setting.ToLower() != "false"))
            {
                Setting = "false";
            }
            return (Setting.ToLower() == "true"); 
        }
        public string GetCloseTabMessage()
        {
            string Setting = _Configuration.AppSettings["CloseTabMessage"];
            // Missing or empty gives the empty string, never null.
            if (string.IsNullOrEmpty(Setting))
            {
                Setting = "";
            }
            return Setting;
        }
        public string GetAIMsExternalSignInPageURL()
        {
            string _AIMsExternalSignInPageURL = _Configuration.AppSettings["AIMsExternalSignInPageURL"];
            if (string.IsNullOrEmpty(_AIMsExternalSignInPageURL))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"AIMsExternalSignInPageURL\" value=\"...\"/> specifying the external AIMs SignIn URL.");
            return (_AIMsExternalSignInPageURL);
        }
        public bool GetShowBrowserCompatibilityWarning()
        {
            // Default true; only an explicit false hides the warning.
            string Setting = _Configuration.AppSettings["ShowBrowserCompatibilityWarning"];
            if (Setting == null || (Setting.ToLower() != "true" && Setting.ToLower() != "false"))
            {
                Setting = "true";
            }
            return (Setting.ToLower() == "true");
        }
        public string GetBrowserCompatibilityWarning()
        {
            // The text comes from the global resource class named by GetGConfig and is wrapped in
            // a link opening a new window; a missing resource leaves the link text empty, since
            // concatenation treats null as empty.
            string warningText = HttpContext.GetGlobalResourceObject(GetGConfig(), "BrowserCompatibilityWarning") as string;
            return "<a href='https://browser-update.org/update-browser.html' target='_blank'>" + warningText + "</a>";
        }
        public bool GetAllowSendingErrorsToDeveloper()
        {
            string Setting = _Configuration.AppSettings["AllowSendingErrorsToDeveloper"];
            // Default true; only an explicit false stops sending.
            if (Setting == null || (Setting.ToLower() != "true" && Setting.ToLower() != "false"))
            {
                Setting = "true";
            }
            return (Setting.ToLower() == "true");
        }

        public bool GetEnableWindowsSSO()
        {
            // Default false; only an explicit true enables it.
            string Setting = _Configuration.AppSettings["EnableWindowsSSO"];
            if (Setting == null || (Setting.ToLower() != "true" && Setting.ToLower() != "false"))
            {
                Setting = "false";
            }
            return (Setting.ToLower() == "true");
        }


        public string GetUseOpenEMR()
        {
            string useOpenEMR = _Configuration.AppSettings["UseOpenEMR"];
            if (string.IsNullOrEmpty(useOpenEMR))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"UseOpenEMR\" value=\"...\"/> specifying true or false.");
            return useOpenEMR;
        }

        public string GetUseZimbra()
        {
            string useZimbra = _Configuration.AppSettings["UseZimbra"];
            if (string.IsNullOrEmpty(useZimbra))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"UseZimbra\" value=\"...\"/> specifying true or false.");
            return useZimbra;
        }

        public string GetSMTPEmailFooter()
        {
            // A resource lookup rather than appSettings; the text comes from the class picked by
            // GetGConfig and is null when the key is absent.
            return HttpContext.GetGlobalResourceObject(GetGConfig(), "SMTPFooter") as string;
        }

        public string GetSMTPSubject()
        {
            string SMTPSubject = _Configuration.AppSettings["SMTPSubject"];
            if (string.IsNullOrEmpty(SMTPSubject))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"SMTPSubject\" value=\"...\"/> specifying an SMTP Subject.");
            return SMTPSubject;
        }

        public string GetApptLocation()
        {
            string ApptLocation = _Configuration.AppSettings["ApptLocation"];
            if (string.IsNullOrEmpty(ApptLocation))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"ApptLocation\" value=\"...\"/> specifying an Appointment Location.");
            return ApptLocation;
        }

        public string GetSMTPEncryptedPassword()
        {
            // Both a missing value and one DecryptData rejects throw the same
            // ConfigurationErrorsException, so callers see a single failure type.
            string encryptedPassword = _Configuration.AppSettings["SMTPEncryptedPassword"];
            if (string.IsNullOrEmpty(encryptedPassword))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"SMTPEncryptedPassword\" value=\"...\"/> specifying an SMTP password which has been encrypted using encryptpassword.aspx.");
            S3DSEncDec.S3DS decrypter = new S3DSEncDec.S3DS();
            string password = "";
            try
            {
                password = decrypter.DecryptData(encryptedPassword);
            }
            catch (Exception e)
            {
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"SMTPEncryptedPassword\" value=\"...\"/> specifying an SMTP password which has been encrypted using encryptpassword.aspx.");
            }
            return password;
        }

        public string GetSMTPUsername()
        {
            string username = _Configuration.AppSettings["SMTPUsername"];
            if (string.IsNullOrEmpty(username))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"SMTPUsername\" value=\"...\"/> specifying an SMTP username.");
            return username;
        }

        public int GetSMTPPort()
        {
            int port = 0;
            string portStr = _Configuration.AppSettings["SMTPPort"];
            // Missing, empty or non-numeric text throws; any parsable integer, including 0 or a
            // negative, is returned.
            if (string.IsNullOrEmpty(portStr) || !int.TryParse(portStr, out port))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"SMTPPort\" value=\"...\"/> specifying the SMTP port.");
            return port;
        }

        public bool GetSMTPUseSsl()
        {
            bool enableSsl = false;
            string _enableSsl = _Configuration.AppSettings["SMTP_EnableSsl"];

            // Lenient: only true, in any case, turns SSL on; missing, empty or other text gives
            // false without an error.
            if (!string.IsNullOrEmpty(_enableSsl))
                if (_enableSsl.ToLower() == "true")
                    enableSsl = true;

            return enableSsl;
        }

        public bool GetCollapseSitePanelIfSingleSite()
        {
            bool collapse = false;
            string _CollapseSitePanelIfSingleSite = _Configuration.AppSettings["CollapseSitePanelIfSingleSite"];

            // Same lenient rule: only true collapses the panel.
            if (!string.IsNullOrEmpty(_CollapseSitePanelIfSingleSite))
                if (_CollapseSitePanelIfSingleSite.ToLower() == "true")
                    collapse = true;

            return collapse;
        }

        public bool GetIsDemoSite()
        {
            bool IsDemoSite = false;
            string _IsDemoSite = _Configuration.AppSettings["IsDemoSite"];

            // Same lenient rule: only true marks a demo site.
            if (!string.IsNullOrEmpty(_IsDemoSite))
                if (_IsDemoSite.ToLower() == "true")
                    IsDemoSite = true;

            return IsDemoSite;
        }

        public string GetEPICFHIRBaseURL()
        {
            // Returned as stored, null when missing; these four FHIR getters do no checking.
            return _Configuration.AppSettings["EPICFHIRBaseURL"];
        }
        public string GetEPICFHIRClientId()
        {
            return _Configuration.AppSettings["EPICFHIRClientId"];
        }
        public string GetEPICFHIRBackendClientId()
        {
            return _Configuration.AppSettings["EPICFHIRBackendClientId"];
        }
        public string GetEPICFHIRBackendPrivateKeyLocation()
        {
            return _Configuration.AppSettings["EPICFHIRBackendPrivateKeyLocation"];
        }

        public EpicFlowsheetRowIds GetEpicVitalFlowsheetRowIds()
        {
            const string appSettingsKey = "EpicVitalFlowsheetRowIds";
            // Expects JSON such as
            // {"HeartRate":1,"Temperature":2,"SpO2":3,"Weight":4,"BloodPressureSystolic":5,"BloodPressureDiastolic":6}.
            // A missing int property deserializes to 0, so leaving out Weight makes the result
            // null.
            var configValue = _Configuration.AppSettings[appSettingsKey];
            if (String.IsNullOrWhiteSpace(configValue))
                return null;
            try
            {
                var flowsheetRowIds = Newtonsoft.Json.JsonConvert.DeserializeObject<EpicFlowsheetRowIds>(configValue);
                // Null is returned for a blank setting, unparsable JSON, the JSON value null, or
                // any of the six IDs not positive; callers get all six or nothing.
                if(flowsheetRowIds == null || flowsheetRowIds.HeartRate <= 0 || flowsheetRowIds.Temperature <= 0 || flowsheetRowIds.SpO2 <= 0 || flowsheetRowIds.Weight <= 0 || flowsheetRowIds.BloodPressureSystolic <= 0 || flowsheetRowIds.BloodPressureDiastolic <= 0)
                {
                    return null;
                }
                return flowsheetRowIds;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// A group as the site trees list it (GetGroups).
        /// </summary>
        public class GroupWrapper
        {
            public int GroupID { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Filled by Newtonsoft.Json from the EpicVitalFlowsheetRowIds setting; property names are
        /// the JSON keys, matched without regard to case by default.
        /// </summary>
        public class EpicFlowsheetRowIds
        {
            public int HeartRate { get; set; }
            public int Temperature { get; set; }
            public int SpO2 { get; set; }
            public int Weight { get; set; }
            public int BloodPressureSystolic { get; set; }
            public int BloodPressureDiastolic { get; set; }
        }

        public string GetPrivacyPolicy()
        {
            // Missing or empty falls back to a fixed HTML file name; the value is returned as a
            // name, not read.
            string _PrivacyPolicy = _Configuration.AppSettings["PrivacyPolicy"];
            if (string.IsNullOrEmpty(_PrivacyPolicy))
                {
                _PrivacyPolicy = "Privacy Policy of MiteRen Mobile Enterprise.html";
                }
            return _PrivacyPolicy;
        }

        public string GetSMTPHost()
        {
            string _SMTPHost = _Configuration.AppSettings["SMTPHost"];
            if (string.IsNullOrEmpty(_SMTPHost))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"SMTPHost\" value=\"...\"/> specifying an SMTP host address.");
            return _SMTPHost;
        }

        public SMTPDKIMInfo GetSMTPDKIMInfo()
        {
            // All four DKIM settings or none: if any is missing or empty the whole result is null,
            // so callers test for null rather than single fields.
            SMTPDKIMInfo dkimInfo = new SMTPDKIMInfo();

            dkimInfo.SMTPDKIMDomain = _Configuration.AppSettings["SMTPDKIMDomain"];
            dkimInfo.SMTPDKIMSelector = _Configuration.AppSettings["SMTPDKIMSelector"];
            dkimInfo.SMTPDKIMPrivateKey = _Configuration.AppSettings["SMTPDKIMPrivateKey"];
            dkimInfo.SMTPDKIMSenderGateway = _Configuration.AppSettings["SMTPDKIMSenderGateway"];

            if (string.IsNullOrEmpty(dkimInfo.SMTPDKIMDomain) ||
                string.IsNullOrEmpty(dkimInfo.SMTPDKIMSelector) ||
                 string.IsNullOrEmpty(dkimInfo.SMTPDKIMPrivateKey) ||
                string.IsNullOrEmpty(dkimInfo.SMTPDKIMSenderGateway))
            {
                dkimInfo = null;
            }

            return dkimInfo;
        }

        public class SMTPDKIMInfo
        {
            public string SMTPDKIMDomain { get; set; }
            public string SMTPDKIMSelector { get; set; }
            public string SMTPDKIMPrivateKey { get; set; }
            public string SMTPDKIMSenderGateway { get; set; }
        }

        public SMSGatewayInfo GetSMSGatewayInfo()
        {
            SMSGatewayInfo info = null;
            // Only an SMS_GatewayType of exactly SMS, case-sensitive, produces settings; Email, a
            // missing value or any other text leave info null.
            string GatewayType = _Configuration.AppSettings["SMS_GatewayType"];
            if (string.IsNullOrEmpty(GatewayType))
            {
                info = null;
            }
            // A switch on a null string matches no case and does not throw, so a missing setting
            // passes straight through.
            switch (GatewayType)
            {
                case "SMS":
                    {
                        info = new SMSGatewayInfo();
                        info.Type = SMSGatewayInfo.GatewayType.SMS;
                        break;
                    }
                case "Email":
                    {
                        info = null;
                        break;
                    }
            }
            if (info != null && info.Type != SMSGatewayInfo.GatewayType.Email)
            {
                // All five settings must be present; Key and Secret are stored encrypted and
                // decrypted below.
                info.Key = _Configuration.AppSettings["SMS_Key"];
                info.Secret = _Configuration.AppSettings["SMS_Secret"];
                info.OriginationNumber = _Configuration.AppSettings["SMS_OriginationNumber"];
                info.AppID = _Configuration.AppSettings["SMS_AppID"];
                info.RegionSystemName = _Configuration.AppSettings["SMS_RegionSystemName"];

                if (string.IsNullOrEmpty(info.Key) ||
                    string.IsNullOrEmpty(info.Secret) ||
                    string.IsNullOrEmpty(info.OriginationNumber) ||
                    string.IsNullOrEmpty(info.AppID) ||
                    string.IsNullOrEmpty(info.RegionSystemName))
                {

                    info = null;
                }
                else
                {
                    //decrypt key and secret
                    try
                    {
                        S3DSEncDec.S3DS decrypter = new S3DSEncDec.S3DS();
                        info.Key = decrypter.DecryptData(info.Key);
                        info.Secret = decrypter.DecryptData(info.Secret);
                    }
                    catch (Exception)
                    {
                        // A decryption failure discards the whole gateway, not just the field that
                        // failed.
                        info = null;
                    }
                }

            }

            return info;
        }

        public class SMSGatewayInfo
        {
            public enum GatewayType { Email, SMS, Unknown };

            public GatewayType Type { get; set; }
            public string Key { get; set; }
            public string Secret { get; set; }
            public string OriginationNumber { get; set; }
            public string AppID { get; set; }
            public string RegionSystemName { get; set; }
        }

        public WHOGoDataInfo GetWHOGoDataInfo()
        {
            // Four settings are required; the password is decrypted and the username lowercased.
            // Any missing value or decryption failure returns null.
            WHOGoDataInfo info = new WHOGoDataInfo();
            info.APISite = _Configuration.AppSettings["WHOGoData_Site"];
            info.OutbreakID = _Configuration.AppSettings["WHOGoData_OutbreakID"];
            info.Username = _Configuration.AppSettings["WHOGoData_Username"];
            info.Password = _Configuration.AppSettings["WHOGoData_Password"];

            if (string.IsNullOrEmpty(info.APISite) ||
                string.IsNullOrEmpty(info.OutbreakID) ||
                string.IsNullOrEmpty(info.Username) ||
                string.IsNullOrEmpty(info.Password))
            {
                info = null;
            }
            else
            {
                //decrypt password
                try
                {
                    S3DSEncDec.S3DS decrypter = new S3DSEncDec.S3DS();
                    info.Password = decrypter.DecryptData(info.Password);
                    info.Username = info.Username.ToLower();
                }
                catch (Exception)
                {
                    info = null;
                }
            }

            return info;
        }

        public class WHOGoDataInfo
        {
            public string APISite { get; set; }
            public string OutbreakID { get; set; }
            public string Username { get; set; }
            public string Password { get; set; }
        }

        public string GetPrivacyPolicyLink()
        {
            // Both links come from the resource class picked by GetGConfig and are null when the
            // key is absent.
            return HttpContext.GetGlobalResourceObject(GetGConfig(), "PrivacyPolicyLink") as string;
        }

        public string GetSignInDisclaimer()
        {
            return HttpContext.GetGlobalResourceObject(GetGConfig(), "SignInDisclaimer") as string;
        }

        private string GetGConfig()
        {
            // Names the global resource class: gConfig by default, or gConfig_ followed by the
            // setting, so a setting of east gives gConfig_east.
            string _GConfigDir = _Configuration.AppSettings["gConfig"];
            if(string.IsNullOrEmpty(_GConfigDir))
            {
                _GConfigDir = "gConfig";
            }
            else
            {
                _GConfigDir = "gConfig_" + _GConfigDir;
            }
            return _GConfigDir;
        }

        public string GetSOETitle()
        {
            string soeTitle = _Configuration.AppSettings["SOETitle"];
            // Missing or empty throws.
            if (string.IsNullOrEmpty(soeTitle))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"SOETitle\" value=\"...\"/> specifying the title of the site.");
            return soeTitle;
        }

        public string GetSOEFooterLogo()
        {
            string soeImage = _Configuration.AppSettings["SOEFooterLogo"];
            // Only a missing key throws; an empty value is accepted and returned as empty.
            if (soeImage == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"SOEFooterLogo\" value=\"...\"/> specifying the full pathname of the image to be used.");
            return soeImage;
        }
        public string GetSOEBStrapHeaderLogo()
        {
            string soeImage = _Configuration.AppSettings["SOEBStrapHeaderLogo"];
            if (soeImage == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"SOEBStrapHeaderLogo\" value=\"...\"/> specifying the full pathname of the image to be used.");
            return soeImage;
        }

        /// <summary>
        /// Get full pathname for SOD file reference
        /// </summary>
        /// <param name="sodFileName"></param>
        /// <returns></returns>
        public string GetSODPathName(int curUserId, string sodFileName)
        {
            string documentsPath = _Configuration.AppSettings["documentsPath"];
            if (documentsPath == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"DocumentsPath\" value=\"...\"/> specifying the full pathname of the folder where the document files are stored.");
            // Builds documentsPath\SODs\curUserId\sodFileName; CombineWithinFolder throws
            // ArgumentException when sodFileName would resolve outside documentsPath, as
            // ..\..\x.txt does.
            return CombineWithinFolder(documentsPath, "SODs", curUserId.ToString(), sodFileName);
        }

        /// <summary>
        /// Get the document path to save a file into.
        /// </summary>
        /// <returns></returns>
        public string GetDocumentPath()
        {
            string documentsPath = _Configuration.AppSettings["documentsPath"];
            // Only a missing key throws; the value is returned without a trailing separator being
            // added.
            if (documentsPath == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"DocumentsPath\" value=\"...\"/> specifying the full pathname of the folder where the document files are stored.");
            return documentsPath;
        }

        /// <summary>
        /// Get the path in which exported Vital PDFs should be stored in.
        /// </summary>
        /// <returns></returns>
        public string GetVitalPDFSavePath()
        {
            string _Path = _Configuration.AppSettings["VitalPDFSavePath"];
            if (_Path == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"vitalPDFSavePath\" value=\"...\"/> specifying the full pathname of the folder where exported Vital PDFs should be stored.");
            return _Path;
        }

        public int GetVitalPDFDaysToGraph()
        {
            string vPDFDaysToGraphStr = _Configuration.AppSettings["VitalPDFDaysToGraph"];
            // int.TryParse sets the out value to 0 on failure, so 13 is assigned again after a
            // failed parse; missing or non-numeric text gives 13.
            int vPDFDaysToGraph = 13;

            if (!int.TryParse(vPDFDaysToGraphStr, out vPDFDaysToGraph))
            {
                vPDFDaysToGraph = 13;
            }
            return vPDFDaysToGraph;
        }


        private LicensingExtensionHandler _LicensingHandler { get; set; }

        /// <summary>
        /// Built on first read and kept for the life of this bus.
        /// </summary>
        public LicensingExtensionHandler LicensingHandler
        {
            get
            {
                if (_LicensingHandler == null)
                {
                    _LicensingHandler = new LicensingExtensionHandler();
                }
                return _LicensingHandler;
            }
        }

        private PasswordPolicyHandler _PasswordPolicyHandler { get; set; }

        public PasswordPolicyHandler PasswordPolicyHandler
        {
            // Built on first read with the policy configured at that moment; later changes to the
            // PasswordPolicy setting do not reach a bus that already built its handler.
            get
            {
                if (_PasswordPolicyHandler == null)
                {
                    _PasswordPolicyHandler = new PasswordPolicyHandler(GetPasswordPolicy());
                }
                return _PasswordPolicyHandler;
            }
        }
        /// <summary>
        /// Parses the setting as a PolicySet member name, case-sensitive, or as its number, so 1
        /// gives Complex1. A name that fails to parse makes TryParse set policy to
        /// default(PolicySet), which is Default, the first member.
        /// </summary>
        private PolicySet GetPasswordPolicy()
        {
            PolicySet policy = PolicySet.Default;
            string setting = _Configuration.AppSettings["PasswordPolicy"];
            if (!string.IsNullOrEmpty(setting))
            {
                Enum.TryParse(setting, out policy);                
            }
            return policy;
        }

        /// <summary>
        /// Strict: missing or anything but true/false, in any case, throws.
        /// </summary>
        public bool GetEnforcePasswordPolicyOnLogin()
        {
            string setting = _Configuration.AppSettings["EnforcePasswordPolicyOnLogin"];

            if (setting == null || (setting.ToLower() != "true" && setting.ToLower() != "false"))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"EnforcePasswordPolicyOnLogin\" value=\"...\"/> specifying true or false.");

            return (setting.ToLower() == "true");
        }

        public int GetEnforcePasswordResetForPatientUsersAfterXDays()
        {
            string setting = _Configuration.AppSettings["EnforcePasswordResetForPatientUsersAfterXDays"];

            // A missing key throws, but an empty value does not.
            if (setting == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"EnforcePasswordResetForPatientUsersAfterXDays\" value=\"...\"/> specifying number of days.");

            int val = 0;
            // TryParse leaves val at 0 on failure, so non-numeric text reads as 0 days without
            // error.
            int.TryParse(setting, out val);
            return val;
        }

        public int GetEnforcePasswordResetForNonPatientUsersAfterXDays()
        {
            string setting = _Configuration.AppSettings["EnforcePasswordResetForNonPatientUsersAfterXDays"];

            // Same as the patient-user setting: missing throws, non-numeric reads as 0.
            if (setting == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"EnforcePasswordResetForNonPatientUsersAfterXDays\" value=\"...\"/> specifying number of days.");

            int val = 0;
            int.TryParse(setting, out val);
            return val;
        }

        public string GetReviewBar()
        {
            string reviewBar = _Configuration.AppSettings["ReviewBar"];

            // Only a missing key throws; an empty name is returned as is.
            if (reviewBar == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"ReviewBar\" value=\"...\"/> specifying the name of the review bar to use.");

            return reviewBar;
        }

        public int GetReviewBar_MAID_PSite()
        {
            // 0 when missing or non-numeric.
            int _P = 0;
            string _P_Site = _Configuration.AppSettings["ReviewBar_MAID_PSite"];
            if (!string.IsNullOrEmpty(_P_Site))
            {
                Int32.TryParse(_P_Site, out _P);
            }
            return _P;
        }

        public string GetSpecialtyVariation()
        {
            string variation = _Configuration.AppSettings["SpecialtyVariation"];

            if (variation == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"SpecialtyVariation\" value=\"...\"/> specifying the name of the specialty variation.");

            return variation;
        }

        public string GetReferralSpecialtyDefault()
        {
            string result = _Configuration.AppSettings["ReferralSpecialtyDefault"];

            // Missing gives the empty string.
            if (result == null)
                result = "";

            return result;
        }

        public string GetReferralUrgencyDefault()
        {
            string result = _Configuration.AppSettings["ReferralUrgencyDefault"];

            if (result == null)
                result = "";

            return result;
        }

        public int GetZoomCalloutRoomConnectorMaxAutoScaleHosts()
        {
            // 0 when missing or non-numeric.
            int _MAX_AUTO_SCALE_HOST = 0;
            string _MAX_AUTO_SCALE_HOST_STR = _Configuration.AppSettings["ZoomCalloutRoomConnectorMaxAutoScaleHosts"];
            if (!string.IsNullOrEmpty(_MAX_AUTO_SCALE_HOST_STR))
            {
                Int32.TryParse(_MAX_AUTO_SCALE_HOST_STR, out _MAX_AUTO_SCALE_HOST);
            }
            return _MAX_AUTO_SCALE_HOST;
        }

       public string GetUseClinicLocation()
        {
            string UseClinicLocation = _Configuration.AppSettings["UseClinicLocation"];

            // Any non-null text passes and is returned lowercased, so TRUE gives true; only a
            // missing key throws.
            if (UseClinicLocation == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"UseClinicLocation\" value=\"...\"/> specifying true or false.");

            return UseClinicLocation.ToLower();
        }

        public string GetUseSODImport()
        {
            string useSODImport = _Configuration.AppSettings["UseSODImport"];

            if (useSODImport == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"UseSODImport\" value=\"...\"/> specifying true or false.");

            return useSODImport.ToLower();
        }

        public string GetDefaultAddressCountry()
        {
            string defaultAddressCountry = _Configuration.AppSettings["DefaultAddressCountry"];

            // Only a missing key takes the default; an empty value is returned empty.
            if (defaultAddressCountry == null)
            {
               defaultAddressCountry = "United States Of America";
            }

            return defaultAddressCountry;
        }

        public bool GetIncludeReferenceLinkInAppointmentNotifications()
        {
            string _IncludeReferenceLinkInAppointmentNotifications = _Configuration.AppSettings["IncludeReferenceLinkInAppointmentNotifications"];
            // Strict: missing or anything but true/false, in any case, throws.
            if (_IncludeReferenceLinkInAppointmentNotifications == null || (_IncludeReferenceLinkInAppointmentNotifications.ToLower() != "true" && _IncludeReferenceLinkInAppointmentNotifications.ToLower() != "false"))
                throw
                        new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"IncludeReferenceLinkInAppointmentNotifications\" value=\"...\"/> specifying true or false.");

            return (_IncludeReferenceLinkInAppointmentNotifications.ToLower() == "true");
        }

        public bool GetUseAppointmentReminderService()
        {
            string useAppointmentReminderService = _Configuration.AppSettings["UseAppointmentReminderService"];
            if (useAppointmentReminderService == null || (useAppointmentReminderService.ToLower() != "true" && useAppointmentReminderService.ToLower() != "false"))
                throw
                        new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"UseAppointmentReminderService\" value=\"...\"/> specifying true or false.");

            return (useAppointmentReminderService.ToLower() == "true");
        }

        public bool GetUseMidnightTriggerService()
        {
            string useMidnightTriggerService = _Configuration.AppSettings["UseMidnightTriggerService"];
            if (useMidnightTriggerService == null || (useMidnightTriggerService.ToLower() != "true" && useMidnightTriggerService.ToLower() != "false"))
                throw
                        new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"UseMidnightTriggerService\" value=\"...\"/> specifying true or false.");

            return (useMidnightTriggerService.ToLower() == "true");
        }


        public bool GetUseDICOMProxy()
        {
            string useDICOMProxy = _Configuration.AppSettings["UseDICOMProxy"];
            if (useDICOMProxy == null || (useDICOMProxy.ToLower() != "true" && useDICOMProxy.ToLower() != "false"))
                throw
                        new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"UseDICOMProxy\" value=\"...\"/> specifying true or false.");

            return (useDICOMProxy.ToLower() == "true");
        }

        public bool GetSendFrenchNotifications()
        {
            string _SendFrenchNotifications = _Configuration.AppSettings["SendFrenchNotifications"];
            if (_SendFrenchNotifications == null || (_SendFrenchNotifications.ToLower() != "true" && _SendFrenchNotifications.ToLower() != "false"))
                throw
                        new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"SendFrenchNotifications\" value=\"...\"/> specifying true or false.");

            return (_SendFrenchNotifications.ToLower() == "true");
        }

        public bool GetShowZoomHostKey()
        {
            string _ShowZoomHostKey = _Configuration.AppSettings["ShowZoomHostKey"];
            if (_ShowZoomHostKey == null || (_ShowZoomHostKey.ToLower() != "true" && _ShowZoomHostKey.ToLower() != "false"))
                throw
                        new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"ShowZoomHostKey\" value=\"...\"/> specifying true or false.");

            return (_ShowZoomHostKey.ToLower() == "true");
        }

        public bool GetShowZoomPassword()
        {
            string _ShowZoomPassword = _Configuration.AppSettings["ShowZoomPassword"];
            if (_ShowZoomPassword == null || (_ShowZoomPassword.ToLower() != "true" && _ShowZoomPassword.ToLower() != "false"))
                throw
                        new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"ShowZoomPassword\" value=\"...\"/> specifying true or false.");

            return (_ShowZoomPassword.ToLower() == "true");
        }


        public bool GetUseZoomPasswordForMeetings()
        {
            string _UseZoomPasswordForMeetings = _Configuration.AppSettings["UseZoomPasswordForMeetings"];
            // Unlike the neighbouring getters, a missing or invalid value returns false instead of
            // throwing.
            if (_UseZoomPasswordForMeetings == null || (_UseZoomPasswordForMeetings.ToLower() != "true" && _UseZoomPasswordForMeetings.ToLower() != "false"))
                return false;

            return (_UseZoomPasswordForMeetings.ToLower() == "true");
        }

        public string GetDICOMProxy_HostAddress()
        {
            string dicomHostAddress = _Configuration.AppSettings["DICOMProxy_HostAddress"];
            if (dicomHostAddress == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"DICOMProxy_HostAddress\" value=\"...\"/> specifying the DICOM server Host Address.");
            // Every trailing slash is removed and the text lowercased, so HostA/ gives hosta.
            if (dicomHostAddress.EndsWith("/"))
            {
                dicomHostAddress = dicomHostAddress.TrimEnd('/');
            }
            return (dicomHostAddress.ToLower());
        }

        public int GetDICOMProxy_HostPort()
        {
            string dicomHostPort = _Configuration.AppSettings["DICOMProxy_HostPort"];
            int val = -1;
            // Missing, non-numeric, zero or negative values throw; the -1 start is overwritten by
            // TryParse before the test reads it.
            if (dicomHostPort == null || !int.TryParse(dicomHostPort, out val) || val < 1)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"DICOMProxy_HostPort\" value=\"...\"/> specifying an integer value.");
            return (val);
        }

        public int GetDICOMProxy_ListeningPort()
        {
            string dicomListeningPort = _Configuration.AppSettings["DICOMProxy_ListeningPort"];
            int val = -1;
            if (dicomListeningPort == null || !int.TryParse(dicomListeningPort, out val) || val < 1)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"DICOMProxy_ListeningPort\" value=\"...\"/> specifying an integer value.");
            return (val);
        }

        public bool GetUseHomeUnitVitalsCapture()
        {
            string useHomeUnitVitalsCapture = _Configuration.AppSettings["UseHomeUnitVitalsCapture"];
            if (useHomeUnitVitalsCapture == null || (useHomeUnitVitalsCapture.ToLower() != "true" && useHomeUnitVitalsCapture.ToLower() != "false"))
                throw
                        new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"UseHomeUnitVitalsCapture\" value=\"...\"/> specifying true or false.");

            return (useHomeUnitVitalsCapture.ToLower() == "true");
        }

        public bool GetUseVMDashboardReadyToggle()
        {
            string useVMDashboardReadyToggle = _Configuration.AppSettings["UseVMDashboardReadyToggle"];
            if (useVMDashboardReadyToggle == null || (useVMDashboardReadyToggle.ToLower() != "true" && useVMDashboardReadyToggle.ToLower() != "false"))
                throw
                        new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"UseVMDashboardReadyToggle\" value=\"...\"/> specifying true or false.");

            return (useVMDashboardReadyToggle.ToLower() == "true");
        }

        public bool GetAlwaysUseBStrapLogin()
        {
            string alwaysUseBStrap = _Configuration.AppSettings["AlwaysUseBStrapLogin"];
            // Missing means false, but text other than true/false, in any case, throws.
            if (alwaysUseBStrap == null)
            {
                alwaysUseBStrap = "false";
            }
            else if (alwaysUseBStrap.ToLower() != "true" && alwaysUseBStrap.ToLower() != "false")
            {
                throw
                       new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"AlwaysUseBStrapLogin\" value=\"...\"/> specifying true or false.");
            }

            return (alwaysUseBStrap.ToLower() == "true");
        }

        public bool GetAlwaysUseBStrap2Login()
        {
            string alwaysUseBStrap = _Configuration.AppSettings["AlwaysUseBStrap2Login"];
            if (alwaysUseBStrap == null)
            {
                alwaysUseBStrap = "false";
            }
            else if (alwaysUseBStrap.ToLower() != "true" && alwaysUseBStrap.ToLower() != "false")
            {
                throw
                        new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"AlwaysUseBStrap2Login\" value=\"...\"/> specifying true or false.");
            }
            
            return (alwaysUseBStrap.ToLower() == "true");
        }

        public bool GetUsePatientPortalResourcesMenu()
        {
            string usePatientPortalResourcesMenu = _Configuration.AppSettings["UsePatientPortalResourcesMenu"];
            if (usePatientPortalResourcesMenu == null)
            {
                usePatientPortalResourcesMenu = "false";
            }
            else if (usePatientPortalResourcesMenu.ToLower() != "true" && usePatientPortalResourcesMenu.ToLower() != "false")
            {
                throw
                        new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"UsePatientPortalResourcesMenu\" value=\"...\"/> specifying true or false.");
            }

            return (usePatientPortalResourcesMenu.ToLower() == "true");
        }


        public string GetZoomCalloutListGenerator()
        {
            string listGeneratorPath = _Configuration.AppSettings["ZoomCalloutListGenerator"];
            // Missing gives the empty string; empty text is returned as is.
            if (listGeneratorPath == null)
            {
                listGeneratorPath = "";
            }
            return (listGeneratorPath);
        }

        public string GetSOZoomLibBinDirectory()
        {
            string libBinPath = _Configuration.AppSettings["SOZoomLibBinDirectory"];
            if (libBinPath == null)
            {
                libBinPath = "";
            }
            return (libBinPath);
        }

        public string GetLanguageLineAuthCode()
        {
            string acode = _Configuration.AppSettings["LanguageLineAuthCode"];
            if (acode == null)
            {
                acode = "";
            }
            return (acode);
        }

        public bool GetUseMManager()
        {
            string useMManager = _Configuration.AppSettings["UseMManager"];
            if (useMManager == null || (useMManager.ToLower() != "true" && useMManager.ToLower() != "false"))
                throw
                        new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"UseMManager\" value=\"...\"/> specifying true or false.");

            return (useMManager.ToLower() == "true");
        }


        public string GetZoomGroupNamePrefix()
        {
            string groupNamePrefix = _Configuration.AppSettings["ZoomGroupNamePrefix"];
            if (groupNamePrefix == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"ZoomGroupNamePrefix\" value=\"...\"/> specifying a group name to use for zoom meetings.");
            return (groupNamePrefix);
        }
        public string GetZoomWebhookValidationToken()
        {
            string ZoomWebhookToken = _Configuration.AppSettings["ZoomWebhookValidationToken"];
            // Missing or undecryptable gives the empty string; no exception leaves this method.
            if (ZoomWebhookToken == null)
            {
                return "";
            }
            S3DSEncDec.S3DS decrypter = new S3DSEncDec.S3DS();
            
            try
            {
                ZoomWebhookToken = decrypter.DecryptData(ZoomWebhookToken);
            }
            catch (Exception e)
            {
                return "";
            }
            return (ZoomWebhookToken);
        }
        



        public string GetZoomHostEmailDomain()
        {
            string hostEmailDomain = _Configuration.AppSettings["ZoomHostEmailDomain"];
            if (hostEmailDomain == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"ZoomHostEmailDomain\" value=\"...\"/> specifying the email domain of the main zoom account.");
            return (hostEmailDomain);
        }

        public int GetCovidExposurePSite()
        {
            string PSite = _Configuration.AppSettings["CovidExposurePSite"];
            // A missing key returns -1 for no site; present text must be an integer or
            // ConfigurationErrorsException is thrown, so even an empty value throws.
            if (PSite == null)
                return -1;
            int pSiteInt = 0;
            if (!int.TryParse(PSite, out pSiteInt))
            {
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"CovidExposurePSite\" value=\"...\"/> specifying a site id.");
            }
            return pSiteInt;
        }

        public int GetScheduleTimeIncrementStepMinutes()
        {
            string ScheduleTimeIncrementStepMinutes = _Configuration.AppSettings["ScheduleTimeIncrementStepMinutes"];
            // Missing gives 15; non-integer text throws; 0 and negatives are returned as given.
            if (ScheduleTimeIncrementStepMinutes == null)
                return 15;
            int stepMinutes = 0;
            if (!int.TryParse(ScheduleTimeIncrementStepMinutes, out stepMinutes))
            {
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"ScheduleTimeIncrementStepMinutes\" value=\"...\"/> specifying minutes for the increment steps in schedular.");
            }
            return stepMinutes;
        }


        public int GetCovidPatientDailyFormPSite()
        {
            string PSite = _Configuration.AppSettings["CovidPatientDailyFormPSite"];
            if (PSite == null)
                return -1;
            int pSiteInt = 0;
            if (!int.TryParse(PSite, out pSiteInt))
            {
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"CovidPatientDailyFormPSite\" value=\"...\"/> specifying a site id.");
            }
            return pSiteInt;
        }

        public List<int> GetNewPatientPortalPSite()
        {
            List<int> pSites = new List<int>();

            // Comma-separated integers: 3, 8 gives [3, 8], since int.TryParse accepts surrounding
            // spaces. A missing key gives an empty list, but an empty value or a trailing comma,
            // as in 3,8, yields an empty entry that throws.
            string PSites = _Configuration.AppSettings["NewPatientPortalPSite"];
            if (PSites != null)
            {
                foreach (string p in PSites.Split(','))
                {
                    int psi = 0;
                    if (!int.TryParse(p, out psi))
                    {
                        throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"NewPatientPortalPSite\" value=\"...\"/> specifying a csv of site id's.");
                    }
                    pSites.Add(psi);
                }
            }

            return pSites;
        }


        public List<int> GetNewPatientPortalMessagingPSite()
        {
            List<int> pSites = new List<int>();

            // Same comma-separated parsing and error rules as GetNewPatientPortalPSite.
            string PSites = _Configuration.AppSettings["NewPatientPortalMessagingPSite"];
            if (PSites != null)
            {
                foreach (string p in PSites.Split(','))
                {
                    int psi = 0;
                    if (!int.TryParse(p, out psi))
                    {
                        throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"NewPatientPortalMessagingPSite\" value=\"...\"/> specifying a csv of site id's to enable messaging.");
                    }
                    pSites.Add(psi);
                }
            }

            return pSites;
        }
        
        public List<int> GetGarvarexPatientPortalPSite()
        {
            List<int> pSites = new List<int>();

            // Same comma-separated parsing and error rules as GetNewPatientPortalPSite.
            string PSites = _Configuration.AppSettings["GarvarexPatientPortalPSite"];
            if (PSites != null)
            {
                foreach (string p in PSites.Split(','))
                {
                    int psi = 0;
                    if (!int.TryParse(p, out psi))
                    {
                        throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"GarvarexPatientPortalPSite\" value=\"...\"/> specifying a csv of site id's.");
                    }
                    pSites.Add(psi);
                }
            }

            return pSites;
        }

        public int GetVitalPDFPSite()
        {
            string PSite = _Configuration.AppSettings["VitalPDFPSite"];
            // Missing returns -1; present text must be an integer or it throws.
            if (PSite == null)
                return -1;
            int pSiteInt = 0;
            if (!int.TryParse(PSite, out pSiteInt))
            {
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"VitalPDFPSite\" value=\"...\"/> specifying a site id.");
            }
            return pSiteInt;
        }

        public int GetBotswanaPSite()
        {
            string PSite = _Configuration.AppSettings["BotswanaPSite"];
            if (PSite == null)
                return -1;
            int pSiteInt = 0;
            if (!int.TryParse(PSite, out pSiteInt))
            {
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"BotswanaPSite\" value=\"...\"/> specifying a site id.");
            }
            return pSiteInt;
        }

        public List<int> GetAutoMeetingPSite()
        {
            List<int> pSites = new List<int>();

            // Same comma-separated parsing and error rules as GetNewPatientPortalPSite.
            string PSites = _Configuration.AppSettings["AutoMeetingPSite"];
            if (PSites != null)
            {
                foreach (string p in PSites.Split(','))
                {
                    int psi = 0;
                    if (!int.TryParse(p, out psi))
                    {
                        throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"AutoMeetingPSite\" value=\"...\"/> specifying a csv of site id's.");
                    }
                    pSites.Add(psi);
                }
            }

            return pSites;
        }

        
        public string GetCovidPatientDailyReport_WebDavURL()
        {
            string WebDavURL = _Configuration.AppSettings["CovidPatientDailyReport_WebDavURL"];
            // Ends in exactly one backslash: C:\reports and C:\reports\\ both become C:\reports\;
            // missing or empty gives the empty string.
            if (string.IsNullOrEmpty(WebDavURL))
            {
                return "";
            }
            else
            {
                return WebDavURL.TrimEnd('\\') + '\\';
            }
        }

        public string GetCovidPatientDailyReport_Username()
        {
            string userName = _Configuration.AppSettings["CovidPatientDailyReport_Username"];
            if (string.IsNullOrEmpty(userName))
            {
                return "";
            }
            else
            {
                return userName;
            }
        }

        public string GetCovidPatientDailyReport_Password()
        {

            string Password = _Configuration.AppSettings["CovidPatientDailyReport_Password"];
            string PassWordDecrypted = "";

            // Missing, empty or undecryptable all give the empty string, so an empty result does
            // not tell these apart.
            if (string.IsNullOrEmpty(Password))
            {
                return "";
            }
            else
            {
                try
                {
                    S3DSEncDec.S3DS decrypter = new S3DSEncDec.S3DS();
                    PassWordDecrypted = decrypter.DecryptData(Password);
                }
                catch (Exception)
                {
                    PassWordDecrypted = "";
                }

                return PassWordDecrypted;
            }
        }
       

        public bool GetUseFTPImportService()
        {
            string useFTPImportService = _Configuration.AppSettings["UseFTPImportService"];
            // Strict: missing or anything but true/false, in any case, throws.
            if (useFTPImportService == null || (useFTPImportService.ToLower() != "true" && useFTPImportService.ToLower() != "false"))
                throw
                        new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"UseFTPImportService\" value=\"...\"/> specifying true or false.");

            return (useFTPImportService.ToLower() == "true");
        }

        public bool GetFTPImportService_EnableSSL()
        {
            string _EnableSSL = _Configuration.AppSettings["FTPImportService_EnableSSL"];
            if (_EnableSSL == null || (_EnableSSL.ToLower() != "true" && _EnableSSL.ToLower() != "false"))
                throw
                        new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"FTPImportService_EnableSSL\" value=\"...\"/> specifying true or false.");

            return (_EnableSSL.ToLower() == "true");
        }

        public int GetFTPImportService_RefreshRateMinutes()
        {
            string _RefreshRate = _Configuration.AppSettings["FTPImportService_RefreshRateMinutes"];
            int val = -1;
            // Must be a positive integer or it throws.
            if (_RefreshRate == null || !int.TryParse(_RefreshRate, out val) || val < 1)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"FTPImportService_RefreshRateMinutes\" value=\"...\"/> specifying an integer value.");
            return (val);
        }

        public string GetFTPImportService_Address()
        {
            string _FTPAddress = _Configuration.AppSettings["FTPImportService_Address"];
            if (_FTPAddress == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"FTPImportService_Address\" value=\"...\"/> specifying the [FTP or SFTP] server address.");
            // Trailing slashes removed, then lowercased, as for the DICOM host.
            if (_FTPAddress.EndsWith("/"))
            {
                _FTPAddress = _FTPAddress.TrimEnd('/');
            }
            return (_FTPAddress.ToLower());
        }

        public int GetFTPImportService_Port()
        {
            string _FTPPort = _Configuration.AppSettings["FTPImportService_Port"];
            int val = -1;
            if (_FTPPort == null || !int.TryParse(_FTPPort, out val) || val < 1)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"FTPImportService_Port\" value=\"...\"/> specifying an integer value.");
            return (val);
        }

        public string GetFTPImportService_ConnectProtocol()
        {
            string _ConnectProtocol = _Configuration.AppSettings["FTPImportService_ConnectProtocol"];
            // Accepts FTP, SFTP or FTPS in any case and returns it uppercased, so sftp gives SFTP.
            if (_ConnectProtocol == null || (_ConnectProtocol.ToUpper() != "FTP" && _ConnectProtocol.ToUpper() != "SFTP" && _ConnectProtocol.ToUpper() != "FTPS"))
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"FTPImportService_ConnectProtocol\" value=\"...\"/> specifying [FTP, SFTP, or FTPS].");
            return (_ConnectProtocol.ToUpper());
        }


        public string GetFTPImportService_Username()
        {
            string _FTPUsername = _Configuration.AppSettings["FTPImportService_Username"];
            if (_FTPUsername == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"FTPImportService_Username\" value=\"...\"/> specifying the username of the [FTP, SFTP, or FTPS] server.");
            return _FTPUsername;
        }

        public string GetFTPImportService_Password()
        {
            string _FTPEncryptedPassword = _Configuration.AppSettings["FTPImportService_Password"];
            // Missing throws; a value DecryptData rejects throws a ConfigurationErrorsException
            // with the same advice, without the original exception attached.
            if (_FTPEncryptedPassword == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"FTPImportService_Password\" value=\"...\"/> specifying the password of the FTP server.");
            try
            {
                S3DSEncDec.S3DS decrypter = new S3DSEncDec.S3DS();
                _FTPEncryptedPassword = decrypter.DecryptData(_FTPEncryptedPassword);
            }
            catch (Exception e)
            {
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"FTPImportService_Password\" value=\"...\"/> specifying the password (which has been encrypted using encryptpassword.aspx) of the FTP server.");
            }
            return _FTPEncryptedPassword;
        }
        public string GetFTPImportService_SFTPPPKPassword()
        {
            string _FTPEncryptedPassword = _Configuration.AppSettings["FTPImportService_SFTPPPKPassword"];
            // Same rules as GetFTPImportService_Password.
            if (_FTPEncryptedPassword == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"FTPImportService_SFTPPPKPassword\" value=\"...\"/> specifying the password of the SFTP server.");
            try
            {
                S3DSEncDec.S3DS decrypter = new S3DSEncDec.S3DS();
                _FTPEncryptedPassword = decrypter.DecryptData(_FTPEncryptedPassword);
            }
            catch (Exception e)
            {
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"FTPImportService_SFTPPPKPassword\" value=\"...\"/> specifying the password (which has been encrypted using encryptpassword.aspx) of the SFTP server.");
            }
            return _FTPEncryptedPassword;
        }

        public string GetFTPImportService_Home()
        {
            string _FTPHome = _Configuration.AppSettings["FTPImportService_Home"];
            if (_FTPHome == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"FTPImportService_Home\" value=\"...\"/> specifying the home address to be used.");
            // Adds one slash when none ends the value: /in gives /in/, and /in/ stays.
            if (!_FTPHome.EndsWith("/"))
            {
                _FTPHome += "/";
            }
            return (_FTPHome);

        }

        public string GetVital_ComServer()
        {
            string _VitalComServer = _Configuration.AppSettings["Vital_ComServer"];
            if (_VitalComServer == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"Vital_ComServer\" value=\"...\"/> specifying the Vitals Communication Server Host Address.");
            // Trailing slashes removed, then lowercased, as for the DICOM host.
            if (_VitalComServer.EndsWith("/"))
            {
                _VitalComServer = _VitalComServer.TrimEnd('/');
            }
            return (_VitalComServer.ToLower());
        }




        /// <summary>
        /// Get full pathname for Document file reference
        /// </summary>
        /// <param name="documentFileName"></param>
        /// <returns></returns>
        public string GetDocumentPathName(int patientID, string documentFileName)
        {
            string _directory = "";

            // The patient must exist; the Dal result is dereferenced at once.
            Patient _patient = Dal.GetPatientByPatientID(patientID);
            // Patients with a FileDirectory use it; others use the patient ID as the folder name,
            // so ID 42 gives folder 42.
            if (string.IsNullOrEmpty(_patient.FileDirectory))
            {
                _directory = _patient.PatientID.ToString();
            }
            else
            {                
                _directory = _patient.FileDirectory;
            }

            // The folder is combined under documentsPath, so a FileDirectory whose .. segments
            // leave that folder throws.
            return GetDocumentPathName(_directory, documentFileName);
        }

        public string GetDocumentPathName(string fileDirectory, string documentFileName)
        {
            string documentsPath = _Configuration.AppSettings["documentsPath"];
            if (documentsPath == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"DocumentsPath\" value=\"...\"/> specifying the full pathname of the folder where the document files are stored.");

            return CombineWithinFolder(documentsPath, fileDirectory, documentFileName);
        }

        /// <summary>
        /// Path.Combine joins base and parts: D:\docs, 42, a.pdf gives D:\docs\42\a.pdf. Both sides
        /// are then made absolute, resolving .. segments, and the result must start with the base
        /// plus a separator, compared ignoring case; the separator keeps D:\docs2\x from passing as
        /// inside D:\docs. A rooted part makes Path.Combine drop everything before it, so it lands
        /// outside and throws. The combined path is returned, not the resolved one.
        /// </summary>
        private static string CombineWithinFolder(string baseFolder, params string[] parts)
        {
            string combined = Path.Combine(new[] { baseFolder }.Concat(parts).ToArray());
            // An empty or null base is checked against the current directory.
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(combined);
            if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("The file name must refer to a location inside the documents folder.");
            return combined;
        }

        /// <summary>
        /// Get full pathname for Document file reference
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        public string GetDocumentPathName(Document document, DocumentVersionOptions options)
        {
            if (document == null)
                throw new ArgumentNullException("document", "The document object is required.");

            string fileName;
            // Thumbnails and previews are JPEG files beside the original, named from its base
            // name: scan.pdf gives thumb-scan.jpg and preview-scan.jpg.
            if (options == DocumentVersionOptions.Thumbnail)
                fileName = "thumb-" + Path.GetFileNameWithoutExtension(document.FileName) + ".jpg";
            else if (options == DocumentVersionOptions.Preview)
                fileName = "preview-" + Path.GetFileNameWithoutExtension(document.FileName) + ".jpg";
            else
                fileName = document.FileName;

            // The folder comes from the patient's FileDirectory rule via the patient ID, not from
            // anything stored on the document.
            return GetDocumentPathName(document.Patient.PatientID, fileName);
        }

        public string GetCommunityFilePathName(CommunityFile commFile, DocumentVersionOptions options)
        {
            if (commFile == null)
                throw new ArgumentNullException("commFile", "The Community File object is required.");

            string fileName;
            if (options == DocumentVersionOptions.Thumbnail)
                fileName = "thumb-" + Path.GetFileNameWithoutExtension(commFile.Name) + ".jpg";
            else if (options == DocumentVersionOptions.Preview)
                fileName = "preview-" + Path.GetFileNameWithoutExtension(commFile.Name) + ".jpg";
            else
                fileName = commFile.Name;

            // A file without a site is personal and goes under Community Files\My\ followed by the
            // owner ID; site files go under Community Files\ followed by the site ID.
            if (commFile.Site == null)
            {
                return GetCommunityFilePathName(-1, fileName, commFile.MyOwner.UserID);
            }
            else
                return GetCommunityFilePathName(commFile.Site.SiteID, fileName);
        }

        public string GetCommunityFilePathName(int siteID, string communityFileName, int ownerID=-1)
        {
            string documentsPath = _Configuration.AppSettings["documentsPath"];
            if (documentsPath == null)
                throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"DocumentsPath\" value=\"...\"/> specifying the full pathname of the folder where the document files are stored.");

            // A siteID of -1 or lower selects the personal folder; ownerID then names it, and its
            // default of -1 gives My\-1.
            if (siteID > -1)
            {
                return CombineWithinFolder(documentsPath, "Community Files", siteID.ToString(),  communityFileName);
            }
            else
                return CombineWithinFolder(documentsPath, "Community Files", "My", ownerID.ToString(),  communityFileName);
        }


        public bool FileIsProbableImage(string fileName)
        {
            // The file must exist, have one of five image extensions in any case, and hold at
            // least 35 bytes; the content itself is not inspected.
            if (!File.Exists(fileName))
                return false;
            var ext = Path.GetExtension(fileName).ToLower();
            if((ext == ".jpg" || ext == ".jpeg" || ext == ".bmp" || ext == ".gif" || ext == ".png") == false)
                return false;
            var fi = new FileInfo(fileName);
            if (fi.Length < 35)
                return false;

            return true;
        }
        public bool FileIsProbableVideo(string fileName,bool checkExists=true)
        {
            // Judged by extension only; checkExists=false skips the disk check, so a path not yet
            // on disk can be classed.
            if(checkExists)
            {
                 if (!File.Exists(fileName))
                     return false;
            }
           
            var ext = Path.GetExtension(fileName).ToLower();
            if ((ext == ".mpg" || ext == ".avi" || ext == ".mpeg" ||  ext == ".mp4" || ext ==".mov" || ext ==".3gp") == false)
                return false;
            return true;
        }

        

        /// <summary>
        /// Builds the ffmpeg -vf argument that turns the frame clockwise in 90 degree steps with
        /// transpose=1. The sign is dropped and any remainder ignored: 270 gives three transpose=1
        /// steps, -90 gives one, and 0 or 45 give the empty string, so no filter is added.
        /// </summary>
        private string GetffmpegRotationAmount(int rotation)
        {
            bool wasNegative = rotation < 0;
            if (wasNegative)
            {
                rotation = rotation * -1;
            }
            int rotClicks = rotation / 90;
            string ret = "";
            for (int i = 0; i < rotClicks; i++)
            {
                ret += "transpose=1,";  //rotate clockwise
            }
            if(!string.IsNullOrEmpty(ret))
            {
                // The leading space lets the result be appended straight after the quoted input
                // path.
                ret = " -vf \"" + ret.TrimEnd(',') + "\"";
            }
            return ret;
        }

        /// <summary>
        /// Runs exiftool from the assembly's folder with -rotation -args, which prints a line such
        /// as -Rotation=90; that yields 90. No output, no '=' or non-numeric text gives 0.
        /// </summary>
        private int GetRotateVideoThumbnailDegrees(string videoFile)
        {
            int ret = 0;
            // CodeBase is a file URI; unescaping its path turns escapes such as %20 back into
            // characters so the folder can be used on disk.
            string codeBase = Assembly.GetAssembly(typeof(SecondOpinionBus)).CodeBase;
            UriBuilder codeBaseUri = new UriBuilder(codeBase);
            string assemblyPath = Uri.UnescapeDataString(codeBaseUri.Path);
            string assemblyDir = Path.GetDirectoryName(assemblyPath);
            string exifToolPath = assemblyDir + @"\exiftool";
           

            Process proc = new Process();
                proc.StartInfo.Arguments = "-rotation -args \"" + videoFile + "\"";
                proc.StartInfo.FileName = exifToolPath;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.UseShellExecute = false;

            proc.Start();

            // Output is read to the end before WaitForExit, so the child cannot stall on a full
            // output pipe.
            string resultStr = proc.StandardOutput.ReadToEnd();

            proc.WaitForExit();
            string[] splitter = resultStr.Split('=');
            if (splitter.Length > 1)
            {
                // Split on '=' turns -Rotation=90 into -Rotation and 90; the second part may carry
                // a line break, which Trim removes before parsing.
                string rotationStr = splitter[1];
                if (!string.IsNullOrEmpty(rotationStr))
                {
                    rotationStr = rotationStr.Trim();
                    Int32.TryParse(rotationStr, out ret);
                }
            }
            return ret;
        }


        /// <summary>
        /// Re-encodes a video with ffmpeg and, on success, moves the result to the original path,
        /// so clip.avi keeps its name while holding the MP4 output. A short or missing output is
        /// deleted and the original kept; exceptions are wrapped in InvalidOperationException.
        /// </summary>
        private void ConvertVideoFileToMP4(string fullFilePath)
        {
            //determine mp4 filename first
            var oldFI = new FileInfo(fullFilePath);
            // For "clip.avi" this gives "clip.mp4". An input already ending in ".mp4" maps to
            // itself, and one ending in ".MP4" to a name differing only in case; the block below
            // handles both.
            string newFileName = fullFilePath.Replace(oldFI.Extension, ".mp4");
            // Output and input must differ, because ffmpeg cannot write over the file it is
            // reading. They are compared ignoring case, as a Windows file system does. Names
            // "clip(0).mp4", "clip(1).mp4", and so on are tried until a free one is found.
            if (string.Equals(newFileName, fullFilePath, StringComparison.OrdinalIgnoreCase)) //do not overwrite
            {
                int i = 0;
                while (File.Exists(newFileName))
                {
                    newFileName = Path.Combine(oldFI.Directory.FullName, oldFI.Name.Replace(oldFI.Extension, "(" + (i++) + ")") + oldFI.Extension);
                }
            }
            oldFI = null;
            try
            {

                string codeBase = Assembly.GetAssembly(typeof(SecondOpinionBus)).CodeBase;
                UriBuilder codeBaseUri = new UriBuilder(codeBase);
                string assemblyPath = Uri.UnescapeDataString(codeBaseUri.Path);
                string assemblyDir = Path.GetDirectoryName(assemblyPath);
                string ffmpegPath = assemblyDir + @"\ffmpeg.exe";
                // -nostdin keeps ffmpeg from reading console input and -y lets it overwrite an
                // existing output; the output format follows the .mp4 extension.
                string args = "-nostdin -y -i \"" + fullFilePath + "\" \"" + newFileName + "\"";
                using (var ffmpeg = new Process())
                {
                    ffmpeg.StartInfo.Arguments = args;
                    ffmpeg.StartInfo.FileName = ffmpegPath;
                    ffmpeg.StartInfo.UseShellExecute = false;
                    ffmpeg.StartInfo.CreateNoWindow = true;
                    ffmpeg.Start();
                    ffmpeg.WaitForExit();
                }

                //validate new file exists and is of reasonable size
                var newFile = new FileInfo(newFileName);
                // An output over 1100 bytes counts as a successful conversion; anything smaller,
                // or no file, is treated as failure.
                if (newFile.Exists && newFile.Length > 1100)
                {
                    newFile = null;
                    File.Delete(fullFilePath);
                    // The original can remain while another handle holds it, so deletion is
                    // retried once a second, ignoring errors, until it is gone.
                    while (File.Exists(fullFilePath))
                    {
                        Thread.Sleep(1000);   //wait for file to close
                        try
                        {
                            File.Delete(fullFilePath);
                        }
                        catch (Exception e) { };
                    }

                    // Moving into the original path keeps every stored file name valid while the
                    // content is now the converted video.
                    File.Move(newFileName, fullFilePath);
                }
                else
                {
                    try
                    {
                        // Failed output is removed on a best-effort basis; errors are ignored so
                        // the original stays in place.
                        File.Delete(newFileName);
                    }
                    catch (Exception e) { };
                }
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Unable to convert video from \"" + fullFilePath + "\".", e);
            }
        }

        /// <summary>
        /// Create a thumbnail and preview image and store it, according to configured sizes, next to the original image.
        /// </summary>
        /// <param name="document"></param>
        public void CreateDocumentPreviewAndThumbnail(Document document, bool convertVideoToMP4 = true)
        {
            // Nothing happens when both the thumbnail and the preview already exist. Images are
            // resized with System.Drawing; videos are optionally converted and then sampled by
            // ffmpeg for one frame at each size. A file that is neither leaves nothing created.
            var originalPathName = GetDocumentPathName(document, DocumentVersionOptions.Original);
            var thumbPathName = GetDocumentPathName(document, DocumentVersionOptions.Thumbnail);
            var previewPathName = GetDocumentPathName(document, DocumentVersionOptions.Preview);

            if ((!File.Exists(thumbPathName) || !File.Exists(previewPathName)) && FileIsProbableImage(originalPathName))
            {
                var thumbDimensions = GetDocumentDimensions(DocumentVersionOptions.Thumbnail);
                var previewDimensions = GetDocumentDimensions(DocumentVersionOptions.Preview);

                //55 produces pretty poor images, 80 doesn't feel discernable from the original (even produces gifs that are fairly legible).
                long quotientPercent = 90;
                try
                {
                    // One decoded bitmap feeds both sizes; ResizeImage receives the target width,
                    // height and quality 90.
                    using (var originalImage = new System.Drawing.Bitmap(originalPathName))
                    {
                        Util.ResizeImage(originalImage, thumbPathName, thumbDimensions.Width, thumbDimensions.Height, quotientPercent);
                        Util.ResizeImage(originalImage, previewPathName, previewDimensions.Width, previewDimensions.Height, quotientPercent);
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to create thumbnail and preview images from image \"" + originalPathName + "\".", e);
                }
            }

            else if ((!File.Exists(thumbPathName) || !File.Exists(previewPathName)) && FileIsProbableVideo(originalPathName))
            {

                //convert video to mp4 format, no extension
                if (convertVideoToMP4)
                {
                    // Runs before frame extraction, so both frames come from the converted file
                    // now at originalPathName.
                    ConvertVideoFileToMP4(originalPathName);
                }

                var thumbDimensions = GetDocumentDimensions(DocumentVersionOptions.Thumbnail);
                var previewDimensions = GetDocumentDimensions(DocumentVersionOptions.Preview);


                try
                {
                    string codeBase = Assembly.GetAssembly(typeof(SecondOpinionBus)).CodeBase;
                    UriBuilder codeBaseUri = new UriBuilder(codeBase);
                    string assemblyPath = Uri.UnescapeDataString(codeBaseUri.Path);
                    string assemblyDir = Path.GetDirectoryName(assemblyPath);
                    string ffmpegPath = assemblyDir + @"\ffmpeg.exe";

                    using (Process ffmpeg = new Process())
                    {
                        Log.Info("bus.CreateDocumentPreviewAndThumbnail => ffmpeg.StartInfo.Arguments = ");
                        // One mjpeg frame (-vframes 1) without audio (-an) at the preview size;
                        // unlike the thumbnail, the preview gets no rotation filter.
                        string previewArgs = "-nostdin -y -i \"" + originalPathName + "\" -vcodec mjpeg -vframes 1 -an -s " + previewDimensions.Width + "x" + previewDimensions.Height + " \"" + previewPathName + "\"";
                        Log.Info(previewArgs);
                        ffmpeg.StartInfo.Arguments = previewArgs;

                        ffmpeg.StartInfo.FileName = ffmpegPath;
                        ffmpeg.StartInfo.UseShellExecute = false;
                        ffmpeg.StartInfo.CreateNoWindow = true;
                        ffmpeg.Start();
                        ffmpeg.WaitForExit();
                    }

                    using (Process ffmpeg = new Process())
                    {
                        Log.Info("bus.CreateDocumentPreviewAndThumbnail => ffmpeg.StartInfo.Arguments 2 = ");
                        // The exiftool rotation becomes transpose steps placed after the input
                        // path, so a video carrying a rotation of 90 yields a turned thumbnail.
                        string thumbArgs = "-nostdin -y -i \"" + originalPathName + "\"" + GetffmpegRotationAmount(GetRotateVideoThumbnailDegrees(originalPathName)) + " -vcodec mjpeg -vframes 1 -an -s " + thumbDimensions.Width + "x" + thumbDimensions.Height + " \"" + thumbPathName + "\"";
                        Log.Info(thumbArgs);
                        ffmpeg.StartInfo.Arguments = thumbArgs;

                        ffmpeg.StartInfo.FileName = ffmpegPath;
                        ffmpeg.StartInfo.UseShellExecute = false;
                        ffmpeg.StartInfo.CreateNoWindow = true;
                        ffmpeg.Start();
                        ffmpeg.WaitForExit();
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to create thumbnail and preview images from image \"" + originalPathName + "\".", e);
                }
            }
        }

        /// <summary>
        /// Create a thumbnail and preview image and store it, according to configured sizes, next to the original image.
        /// </summary>
        /// <param name="commFile"></param>
        public void CreateCommunityFilePreviewAndThumbnail(CommunityFile commFile)
        {
            // Same steps as CreateDocumentPreviewAndThumbnail, except that videos are always
            // converted and ffmpeg is given -f rawvideo for both frames.
            var originalPathName = GetCommunityFilePathName(commFile, DocumentVersionOptions.Original);
            var thumbPathName = GetCommunityFilePathName(commFile, DocumentVersionOptions.Thumbnail);
            var previewPathName = GetCommunityFilePathName(commFile, DocumentVersionOptions.Preview);

            //images:
            if ((!File.Exists(thumbPathName) || !File.Exists(previewPathName)) && FileIsProbableImage(originalPathName))
            {
                var thumbDimensions = GetDocumentDimensions(DocumentVersionOptions.Thumbnail);
                var previewDimensions = GetDocumentDimensions(DocumentVersionOptions.Preview);

                //55 produces pretty poor images, 80 doesn't feel discernable from the original (even produces gifs that are fairly legible).
                long quotientPercent = 90;
                try
                {
                    using (var originalImage = new System.Drawing.Bitmap(originalPathName))
                    {
                        Util.ResizeImage(originalImage, thumbPathName, thumbDimensions.Width, thumbDimensions.Height, quotientPercent);
                        Util.ResizeImage(originalImage, previewPathName, previewDimensions.Width, previewDimensions.Height, quotientPercent);
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to create thumbnail and preview images from image \"" + originalPathName + "\".", e);
                }
            }
            //videos:
            else if ((!File.Exists(thumbPathName) || !File.Exists(previewPathName)) && FileIsProbableVideo(originalPathName))
            {
                //convert video to mp4 format, no extension
                ConvertVideoFileToMP4(originalPathName);

                var thumbDimensions = GetDocumentDimensions(DocumentVersionOptions.Thumbnail);
                var previewDimensions = GetDocumentDimensions(DocumentVersionOptions.Preview);
                try
                {


                    string codeBase = Assembly.GetAssembly(typeof(SecondOpinionBus)).CodeBase;
                    UriBuilder codeBaseUri = new UriBuilder(codeBase);
                    string assemblyPath = Uri.UnescapeDataString(codeBaseUri.Path);
                    string assemblyDir = Path.GetDirectoryName(assemblyPath);
                    string ffmpegPath = assemblyDir + @"\ffmpeg.exe";

                    using (Process ffmpeg = new Process())
                    {
                        // -f rawvideo sets a raw output container, so the file holds the bare
                        // mjpeg frame.
                        ffmpeg.StartInfo.Arguments = "-nostdin -y -i \"" + originalPathName + "\" -vcodec mjpeg -vframes 1 -an -f rawvideo -s " + previewDimensions.Width + "x" + previewDimensions.Height + " \"" + previewPathName + "\"";
                        ffmpeg.StartInfo.FileName = ffmpegPath;
                        ffmpeg.StartInfo.UseShellExecute = false;
                        ffmpeg.StartInfo.CreateNoWindow = true;
                        ffmpeg.Start();
                        ffmpeg.WaitForExit();
                    }

                    using (Process ffmpeg = new Process())
                    {
                        ffmpeg.StartInfo.Arguments = "-nostdin -y -i \"" + originalPathName + "\"" + GetffmpegRotationAmount(GetRotateVideoThumbnailDegrees(originalPathName)) + " -vcodec mjpeg -vframes 1 -an -f rawvideo -s " + thumbDimensions.Width + "x" + thumbDimensions.Height + " \"" + thumbPathName + "\"";
                        ffmpeg.StartInfo.FileName = ffmpegPath;
                        ffmpeg.StartInfo.UseShellExecute = false;
                        ffmpeg.StartInfo.CreateNoWindow = true;
                        ffmpeg.Start();
                        ffmpeg.WaitForExit();
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to create thumbnail and preview images from image \"" + originalPathName + "\".", e);
                }
            }
        }

        /// <summary>
        /// Sizes come from a width,height setting, so 200,150 gives 200 by 150. Missing settings
        /// default to 128 square for thumbnails and 512 square for previews; Original returns -1 by
        /// -1.
        /// </summary>
        public DocumentDimensions GetDocumentDimensions(DocumentVersionOptions options)
        {
            DocumentDimensions ret = new DocumentDimensions();
            var sizeStr = default(string);

            if (options == DocumentVersionOptions.Thumbnail)
            {
                sizeStr = _Configuration.AppSettings["DocumentsThumbnailSize"];
                if (sizeStr == null)
                {
                    ret.Height = ret.Width = 128;
                }
                else
                {
                    var splitStr = sizeStr.Split(',');
                    // out ret.Width compiles because DocumentDimensions exposes fields, since
                    // properties cannot be out arguments. Exactly two integer parts are required,
                    // so 128 or 128,128,1 throw.
                    if (splitStr.Count() != 2 || !int.TryParse(splitStr[0], out ret.Width) || !int.TryParse(splitStr[1], out ret.Height))
                        throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"DocumentsThumbnailSize\" value=\"128,128\"/> specifying the width and height of document thumbnails.");
                }
            }
            else if (options == DocumentVersionOptions.Preview)
            {
                sizeStr = _Configuration.AppSettings["DocumentsPreviewSize"];
                if (sizeStr == null)
                {
                    ret.Height = ret.Width = 512;
                }
                else
                {
                    var splitStr = sizeStr.Split(',');
                    if (splitStr.Count() != 2 || !int.TryParse(splitStr[0], out ret.Width) || !int.TryParse(splitStr[1], out ret.Height))
                        throw new ConfigurationErrorsException("Configuration file needs a valid <appSettings><add key=\"DocumentsPreviewSize\" value=\"512,512\"/> specifying the width and height of document thumbnails.");
                }
            }
            else    //original
            {
                ret.Width = -1;
                ret.Height = -1;
            }

            return ret;
        }

        //produce warning text that corresponds with urgency int
        public string GetUrgencyName(int urgencyID, Dictionary<int, string> urgencyList = null)
        {
            // Without a list the four built-in levels are used; either way an ID not in the
            // dictionary throws KeyNotFoundException, such as 0 or 5 with the defaults.
            if (urgencyList == null)
            {
                urgencyList = new Dictionary<int, string>()
                {
                    {1, "1-Low Urgency" },
                    {2, "2-Medium Urgency" },
                    {3, "3-High Urgency" },
                    {4, "4-Very High Urgency" }
                };
            }

            return urgencyList[urgencyID];
        }

        /// <summary>
        /// Writes one Audit row and saves it at once in its own scope. auditParams must be
        /// supplied, since every field is read from it.
        /// </summary>
        public void AuditEntry(AuditParams auditParams = null)
        {
            using (var uow = new UnitOfWorkScope())
            {
                Audit audit = new Audit();

                // Keeps the session name up to the first hyphen, so abc-123 gives abc; a null name
                // gives the empty string.
                audit.Session = SessionName == null ? "" : SessionName.Split('-')[0];
                // Stamped in UTC, not server local time.
                audit.CreatedDt = System.DateTime.UtcNow;
                audit.Action = auditParams.Action;
                audit.Source = auditParams.Source;
                audit.CUID = auditParams.CUID;
                audit.CUUsername = auditParams.CUUsername;
                audit.SiteID = auditParams.SiteID;
                audit.SiteName = auditParams.SiteName;
                audit.PatientID = auditParams.PatientID;
                audit.PatientVisibleID = auditParams.PatientVisibleID;
                audit.ReferralID = auditParams.ReferralID;
                audit.ReferralVisibleID = auditParams.ReferralVisibleID;
                audit.ObjectType = auditParams.ObjectType;
                audit.ObjectID = auditParams.ObjectID;
                audit.ObjectAddtnl = auditParams.ObjectAddtnl;

                uow.DbContext.Add(audit);
                uow.SaveChanges();
            }
        }


        public bool TransformOrientationIfRequired(Document doc)
        {
            // Only files passing FileIsProbableImage are examined; true means the file was
            // rewritten.
            var originalPathName = GetDocumentPathName(doc, DocumentVersionOptions.Original);

            var isImage = FileIsProbableImage(originalPathName);
            if (isImage)
            {
                return DetermineAndTransformOrientation(originalPathName);
            }
            return false;
        }

        /// <summary>
        /// Uses LevDan.Exif (ExifTagCollection) and RotateFlip to make pictures appear in a readable way for all viewers.  
        /// Cell phone pictures in particular, have exif tags to correct orientation, but there are some image programs that don't seem to respect these tags.
        /// So when we see this conflict transform the image and remove the tag.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public bool DetermineAndTransformOrientation(string filePath)
        {
            // Tags are read through LevDan.Exif; the Orientation tag's Value is its description
            // text, so each case compares the full sentence.
            var exifTags = new LevDan.Exif.ExifTagCollection(filePath);
            

            var orientationExifTag = exifTags.Where(x => x.FieldName == "Orientation").FirstOrDefault();
            if (orientationExifTag != null)
            {
                switch (orientationExifTag.Value)
                {
                    case "The 0th row is at the visual top of the image, and the 0th column is the visual left-hand side.":
                        /*implicit:TopLeft*/
                        {
                            break;      //no action, properly oriented.
                        }
                    case "The 0th row is at the visual top of the image, and the 0th column is the visual right-hand side.":
                        {
                            // Each remaining orientation maps to the RotateFlip that undoes it,
                            // and the tag's Id is passed so TransformOrientation resets that same
                            // property.
                            return TransformOrientation(filePath, RotateFlipType.RotateNoneFlipX, orientationExifTag.Id);
                        }
                    case "The 0th row is at the visual bottom of the image, and the 0th column is the visual right-hand side.":
                        {
                            return TransformOrientation(filePath, RotateFlipType.Rotate180FlipNone, orientationExifTag.Id);
                        }
                    case "The 0th row is at the visual bottom of the image, and the 0th column is the visual left-hand side.":
                        {
                            return TransformOrientation(filePath, RotateFlipType.Rotate180FlipX, orientationExifTag.Id);
                        }
                    case "The 0th row is the visual left-hand side of the image, and the 0th column is the visual top.":
                        {
                            return TransformOrientation(filePath, RotateFlipType.Rotate90FlipX, orientationExifTag.Id);
                        }
                    case "The 0th row is the visual right-hand side of the image, and the 0th column is the visual top.":
                        {
                            return TransformOrientation(filePath, RotateFlipType.Rotate90FlipNone, orientationExifTag.Id);
                        }
                    case "The 0th row is the visual right-hand side of the image, and the 0th column is the visual bottom.":
                        {
                            return TransformOrientation(filePath, RotateFlipType.Rotate270FlipX, orientationExifTag.Id);
                        }
                    case "The 0th row is the visual left-hand side of the image, and the 0th column is the visual bottom.":
                        {
                            return TransformOrientation(filePath, RotateFlipType.Rotate270FlipNone, orientationExifTag.Id);
                        }
                }
            }
            // Also reached when there is no Orientation tag or its text matches none of the cases.
            return false;   //did not modify
        }

        /// <summary>
        /// Loads the image, applies the rotate or flip, resets the orientation property and saves
        /// as JPEG to the same path whatever the original format. Any exception, such as a missing
        /// property ID or a failed save, is caught and gives false.
        /// </summary>
        public bool TransformOrientation(string filePath, RotateFlipType iRotation, int orientationPropId)
        {
            //This obtains a lock on the file, don't know at this point in time who holds a lock
            //on the file to make sure its locked.
            try
            {


                using (var image = System.Drawing.Image.FromFile(filePath))
                {
                    image.RotateFlip(iRotation);
                    //get rid of the tag since in many cases if its applied it will re-rotate the image.
                    var orientationProp = image.GetPropertyItem(orientationPropId);
                    orientationProp.Value = new byte[] { 1, 0 };
                    image.SetPropertyItem(orientationProp);
                    image.Save(filePath, System.Drawing.Imaging.ImageFormat.Jpeg);

                    return true;
                }
            }
            catch (Exception e)
            {
                //if pictures fail don't do anything right now - not the end of the world.
            }
            return false;
        }

        #region Lookups for the web services

        public IEnumerable<DocumentType> GetDocumentTypes()
        {
            // Goes through Dal, which is created on first use.
            return Dal.GetDocumentTypes();
        }

        /// <summary>
        /// The patient tree of a user being set up lists the patients none of whose referrals is in
        /// a specialty the user is a doctor of (GetRestrictedBySpecialtyMatch).
        /// </summary>
        public bool NotCurrentUserAsSpecialistOfPatient(User user, Patient patient)
        {
            // A patient with null or no referrals has no match, so such a patient is listed.
            return !GetRestrictedBySpecialtyMatch(user, patient);
        }

        /// <summary>
        /// The link of a file named in a chat message: the newest document of that name of the
        /// topic's patient (of the referral when one is given), shown by documenthandler.ashx.
        /// With no such document the link is the site root.
        /// </summary>
        public string CreateAttachmentFile(int topicId, Referral referral, string parentPageUrl, string fileName)
        {
            using (var uow = new UnitOfWorkScope())
            {
                // A missing topic, or one without a patient, leads to parentPageUrl alone.
                var topic = uow.DbContext.Topics.FirstOrDefault(x => x.TopicID == topicId);
                // A document matches by FileName or by Description; with a referral given it must
                // belong to that referral. Several matches resolve to the highest DocumentID.
                var doc = topic == null || topic.Patient == null ? null : topic.Patient.Documents
                    .Where(d => (d.FileName == fileName || d.Description == fileName) && (referral == null || (d.Referral != null && d.Referral.ReferralID == referral.ReferralID)))
                    .OrderByDescending(d => d.DocumentID).FirstOrDefault();
                // parentPageUrl is prefixed as it is, so it needs its trailing slash: /app/ with
                // document 42 gives /app/documenthandler.ashx?did=42.
                return doc == null ? parentPageUrl : parentPageUrl + "documenthandler.ashx?did=" + doc.DocumentID;
            }
        }

        /// <summary>
        /// The patients of the sites the user can reach (GetUserAccessibleSites).
        /// </summary>
        public IEnumerable<Patient> GetPatientsQuery(User user)
        {
            // Distinct drops a patient listed twice, as through a site that appears twice in the
            // site list.
            return GetUserAccessibleSites(user).SelectMany(s => s.Patients).Distinct();
        }

        /// <summary>
        /// The documents of the patients of the site and of all its descendant sites.
        /// </summary>
        public int CountDocumentsDeep(Site site)
        {
            // getSitesRecursive leaves out the site itself, so it is added here; site must not be
            // null, since its SiteID is read.
            var siteIds = getSitesRecursive(site).Select(s => s.SiteID).ToList();
            siteIds.Add(site.SiteID);
            using (var uow = new UnitOfWorkScope())
            {
                // Patients without a site are not counted.
                return uow.DbContext.Documents.Count(d => d.Patient.Site != null && siteIds.Contains(d.Patient.Site.SiteID));
            }
        }

        public IEnumerable<GroupWrapper> GetGroups()
        {
            using (var uow = new UnitOfWorkScope())
            {
                // ToList runs the query before the scope ends, so callers enumerate plain
                // GroupWrapper objects.
                return uow.DbContext.Groups.Select(x => new GroupWrapper { GroupID = x.GroupID, Name = x.Name }).ToList();
            }
        }

        /// <summary>
        /// One row per patient of a group (Group.Patients), of every group when groupId is 0.
        /// </summary>
        public IEnumerable<GroupPatientAssignment> GetPatientGroupAssignment(int groupId = 0)
        {
            using (var uow = new UnitOfWorkScope())
            {
                // groupId 0 matches every group; ClassId carries the PatientID.
                return uow.DbContext.Groups.Where(g => groupId == 0 || g.GroupID == groupId)
                    .SelectMany(g => g.Patients.Select(p => new GroupPatientAssignment { GroupID = g.GroupID, GroupName = g.Name, ClassId = p.PatientID })).ToList();
            }
        }

        /// <summary>
        /// One row per user of a group (Group.Users), of every group when groupId is 0.
        /// </summary>
        public IEnumerable<GroupPatientAssignment> GetUserGroupAssignment(int groupId = 0)
        {
            using (var uow = new UnitOfWorkScope())
            {
                // ClassId carries the UserID here, though the row type is GroupPatientAssignment.
                return uow.DbContext.Groups.Where(g => groupId == 0 || g.GroupID == groupId)
                    .SelectMany(g => g.Users.Select(u => new GroupPatientAssignment { GroupID = g.GroupID, GroupName = g.Name, ClassId = u.UserID })).ToList();
            }
        }

        #endregion

        /// <summary>
        /// Formats as Last, First: LastName A and FirstName B give A, B; with one part missing only
        /// the other is returned, and with both missing the empty string.
        /// </summary>
        public string GetUserFullName(User user)
        {
            var userName = "";
            if (!string.IsNullOrEmpty(user.LastName))
            {
                userName = user.LastName;
            }
            if (!string.IsNullOrEmpty(user.FirstName))
            {
                if (string.IsNullOrEmpty(userName))
                {
                    userName = user.FirstName;
                }
                else
                {
                    userName = userName + ", " + user.FirstName;
                }
            }

            return userName;
        }

        /// <summary>
        /// Same name rule as GetUserFullName, then the VisibleID in parentheses: A, B with
        /// VisibleID P7 gives A, B (P7), and with no name just (P7). omitVisibleId=true returns the
        /// name alone.
        /// </summary>
        public string GetPatientFullNameAndVisibleId(Patient patient, bool omitVisibleId=false)
        {
            var patientName = "";
            if(!string.IsNullOrEmpty(patient.LastName))
            {
                patientName = patient.LastName;
            }
            if(!string.IsNullOrEmpty(patient.FirstName))
            {
                 if(string.IsNullOrEmpty(patientName))
                 {
                     patientName = patient.FirstName;
                 }
                 else
                 {
                     patientName = patientName + ", " + patient.FirstName;
                 }
            }

            if (!omitVisibleId)
            {
                if (!string.IsNullOrEmpty(patient.VisibleID))
                {
                    if (string.IsNullOrEmpty(patientName))
                    {
                        patientName = "(" + patient.VisibleID + ")";
                    }
                    else
                    {
                        patientName = patientName + " (" + patient.VisibleID + ")";
                    }
                }
            }

            return patientName;
        }

    }
}
