/*
 * Serves web-service calls that sign a client in, restore forms-authentication and session state,
 * and return jsTree-shaped node arrays for sites, patients, users and specialties. Each node is a
 * JstreeSiteData with a label in data, an attr holding id and rel, and optional children. The tree
 * web methods check UserIsAuthenticated and read the database inside a UnitOfWorkScope. The
 * patient trees filter their nodes through Bus access checks against CurrentUser. Most of them
 * catch every exception and answer with an empty tree or an error-flagged response.
 * GetUsersTreeByCurrentUser picks a site set by role and hands it, with a parent site, to
 * GetUsersTree, which builds the tree and then patches it.
 */
using MiteRen;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using MiteRen.DataModel;
using System.Web.UI.WebControls;
using System.Web.UI;
using MiteRen.Bus;
using System.Web.Security;
using System.Web.Configuration;
using System.Net.Mail;
using LanraZo.Web.FormInput;
using System.Web.Script.Services;
using System.Data.SqlClient;
using LanraZo.Util;
using log4net;

namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Reports only whether sign-in succeeded. SecurityHelper.SignIn returns null on success
        /// and error text otherwise. That text is dropped, so Authenticated is the only outcome the
        /// caller sees.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public AndroidAuthClassResponse AndroidAuth(string username, string password)
        {
            var l = MiteRenBus.Instance.Log;
            AndroidAuthClassResponse returningResults = new AndroidAuthClassResponse();
            returningResults.Authenticated = false;
            DummyPage obj = new DummyPage();
            SecurityHelper securityHelper = new SecurityHelper(obj);
            // The first attempt passes true as the fourth SignIn argument. If it returns an error,
            // the same credentials are tried again with false in that position, and success on
            // either attempt sets Authenticated.
            string returnError = securityHelper.SignIn(username, password, null, true, false, false, null, false);
            if (returnError == null)
            {
                returningResults.Authenticated = true;
            }
            else
            {
                returnError = securityHelper.SignIn(username, password, null, false, false, false, null, false);
                if (returnError == null)
                {
                    returningResults.Authenticated = true;
                }
            }
            // If both attempts return an error, Authenticated keeps the false set at the start.
            return returningResults;
        }

        /// <summary>
        /// Puts the caller-supplied soauth value into the response as the forms-authentication
        /// cookie under the configured cookie name, so later requests from that client carry it. It
        /// also sets the session timeout and the session's UserID.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void setAuth(HttpContextInfo ContextInfo)
        {
            HttpContext context = HttpContext.Current;
            var oldCookie = new HttpCookie(FormsAuthentication.FormsCookieName, ContextInfo.soauth);
            context.Response.Cookies.Add(oldCookie);
            // Session timeout is in minutes, so the session ends after 30 idle minutes.
            context.Session.Timeout = Convert.ToInt32(30);

            // A session that already holds its signed-in user keeps it.
            if (Session["UserID"] == null || Convert.ToInt32(Session["UserID"]) == ContextInfo.UserId)
                Session["UserID"] = ContextInfo.UserId;
        }

        /// <summary>
        /// Issues a forms-authentication ticket for login with the roles string as its user data,
        /// writes it as the forms cookie and sets the session timeout to the ticket's lifetime. A
        /// timoutMinutes of 0 means the configured forms timeout is used.
        /// </summary>
        [WebMethod(EnableSession = true)]
        private static void LoginUserWithRoles(string login, string roles, double timoutMinutes, bool persistent)
        {
            if (timoutMinutes == 0)
            {
                // Reads the timeout from the system.web/authentication section; a configured
                // 30-minute forms timeout gives timoutMinutes = 30.
                AuthenticationSection authenticationSection = (AuthenticationSection)WebConfigurationManager.GetSection("system.web/authentication");
                timoutMinutes = authenticationSection.Forms.Timeout.TotalMinutes;
            }
            HttpContext context = HttpContext.Current;
            FormsAuthentication.Initialize();
            // Version 1 ticket, valid from now until now plus timoutMinutes. The roles string goes
            // into the ticket's user data and the cookie path comes from forms configuration.
            FormsAuthenticationTicket ticket =
                new FormsAuthenticationTicket(1, login,
                   DateTime.Now, DateTime.Now.AddMinutes(timoutMinutes), persistent, roles,
                   FormsAuthentication.FormsCookiePath);
            string encTicket = FormsAuthentication.Encrypt(ticket);
            var oldCookie = new HttpCookie(FormsAuthentication.FormsCookieName, encTicket);
            // Only a persistent ticket gets an Expires date on the cookie. Otherwise the cookie
            // has no expiry and lasts for the browser session.
            if (ticket.IsPersistent) { oldCookie.Expires = ticket.Expiration; }
            context.Response.Cookies.Add(oldCookie);
            // Convert.ToInt32 rounds the double to the nearest whole minute, and halves go to the
            // even number: 20.5 becomes 20 and 21.5 becomes 22.
            context.Session.Timeout = Convert.ToInt32(timoutMinutes);
        }

        /// <summary>
        /// Builds a "ServiceAdmins" header node whose children are users whose Roles string equals
        /// exactly "serviceadmin". Each child is labelled "LastName, FirstName" and has the UserID
        /// as its id. A Roles value such as "siteadmin,siteuser" therefore matches none of the four
        /// role filters. The disabled flag switches rel to "Header_disabled" and "User_disabled".
        /// The header is appended only when it has at least one child; otherwise the input array
        /// comes back as it was.
        /// </summary>
        private JstreeSiteData[] getServiceAdmins(IList<User> userList, JstreeSiteData[] UsersTree, bool disabled)
        {
            var ServiceAdmins = new JstreeSiteData
            {
                data = "ServiceAdmins",
                attr = new JstreeSiteDataAttr { id = "ServiceAdmins", rel = (disabled) ? "Header_disabled" : "Header" },
                children = (from u in userList
                            where u.Roles == "serviceadmin"
                            select new JstreeSiteData
                            {
                                data = u.LastName + ", " + u.FirstName,
                                attr = new JstreeSiteDataAttr { id = u.UserID.ToString(), rel = (disabled) ? "User_disabled" : "User" }
                            }).ToArray<JstreeSiteData>()
            };

            if (ServiceAdmins.children.Count() > 0)
            {
                // The append goes through a list copy, so the caller's array is not changed and a
                // new array one element longer is returned.
                var newTreeList = UsersTree.ToList();
                newTreeList.Add(ServiceAdmins);
                return newTreeList.ToArray();
            }
            else
                return UsersTree;
        }
        /// <summary>
        /// Same shape as getServiceAdmins, for users whose Roles equals "supersiteadmin", under a
        /// "SuperSiteAdmins" header.
        /// </summary>
        private JstreeSiteData[] getSuperSiteAdmins(IList<User> userList, JstreeSiteData[] UsersTree, bool disabled)
        {
            var SuperSiteAdmins = new JstreeSiteData
            {
                data = "SuperSiteAdmins",
                attr = new JstreeSiteDataAttr { id = "SuperSiteAdmins", rel = (disabled) ? "Header_disabled" : "Header" },
                children = (from u in userList
                            where u.Roles == "supersiteadmin"
                            select new JstreeSiteData
                            {
                                data = u.LastName + ", " + u.FirstName,
                                attr = new JstreeSiteDataAttr { id = u.UserID.ToString(), rel = (disabled) ? "User_disabled" : "User" }
                            }).ToArray<JstreeSiteData>()
            };

            if (SuperSiteAdmins.children.Count() > 0)
            {
                var newTreeList = UsersTree.ToList();
                newTreeList.Add(SuperSiteAdmins);
                return newTreeList.ToArray();
            }
            else
                return UsersTree;
        }

        /// <summary>
        /// Same shape as getServiceAdmins, for users whose Roles equals "siteadmin", under a
        /// "SiteAdmins" header.
        /// </summary>
        private JstreeSiteData[] getSiteAdmins(IList<User> userList, JstreeSiteData[] UsersTree, bool disabled)
        {
            var SiteAdmins = new JstreeSiteData
            {
                data = "SiteAdmins",
                attr = new JstreeSiteDataAttr { id = "SiteAdmins", rel = (disabled) ? "Header_disabled" : "Header" },
                children = (from u in userList
                            where u.Roles == "siteadmin"
                            select new JstreeSiteData
                            {
                                data = u.LastName + ", " + u.FirstName,
                                attr = new JstreeSiteDataAttr { id = u.UserID.ToString(), rel = (disabled) ? "User_disabled" : "User" }
                            }).ToArray<JstreeSiteData>()
            };

            if (SiteAdmins.children.Count() > 0)
            {
                var newTreeList = UsersTree.ToList();
                newTreeList.Add(SiteAdmins);
                return newTreeList.ToArray();
            }
            else
                return UsersTree;
        }
        /// <summary>
        /// Same shape as getServiceAdmins, for users whose Roles equals "siteuser", under a
        /// "SiteUsers" header.
        /// </summary>
        private JstreeSiteData[] getSiteUsers(IList<User> userList, JstreeSiteData[] UsersTree, bool disabled)
        {
            var SiteUsers = new JstreeSiteData
            {
                data = "SiteUsers",
                attr = new JstreeSiteDataAttr { id = "SiteUsers", rel = (disabled) ? "Header_disabled" : "Header" },
                children = (from u in userList
                            where u.Roles == "siteuser"
                            select new JstreeSiteData
                            {
                                data = u.LastName + ", " + u.FirstName,
                                attr = new JstreeSiteDataAttr { id = u.UserID.ToString(), rel = (disabled) ? "User_disabled" : "User" }
                            }).ToArray<JstreeSiteData>()
            };

            if (SiteUsers.children.Count() > 0)
            {
                var newTreeList = UsersTree.ToList();
                newTreeList.Add(SiteUsers);
                return newTreeList.ToArray();
            }
            else
                return UsersTree;
        }

        /// <summary>
        /// Builds a site-to-patient tree for broadcast messaging. It covers only the sites listed
        /// by GetNewPatientPortalMessagingPSite that the current user may access, and only patients
        /// that have a PatientUser and that the user may access. Site node ids are "s" + SiteID, so
        /// they differ from the numeric patient ids. The top level is sorted by site name. Any
        /// exception, including the not-authenticated one, gives an empty tree with no error flag.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public JSTreeClassResponse GetPatientUserTreeByCurrentuserAccessForBroadcastMessages()
        {
            var classReturn = new JSTreeClassResponse();

            try
            {
                if (!this.UserIsAuthenticated())
                    throw new ApplicationException("User is not authenticated.");

                JstreeSiteData[] TreeNode = new JstreeSiteData[] { };
                using (UnitOfWorkScope s = new UnitOfWorkScope())
                {
                    var newPatientMessagingSiteIds = new List<Site>();
                    var siteIds = MiteRenBus.Instance.GetNewPatientPortalMessagingPSite();
                    foreach (var x in siteIds)
                    {
                        // One query per configured ID turns the IDs into Site entities, kept in
                        // the same order.
                        newPatientMessagingSiteIds.Add(s.DbContext.Sites.Where(y => y.SiteID == x).FirstOrDefault());
                    }

                    var userSites = new List<Site>();
                    foreach (var site in newPatientMessagingSiteIds)
                    {
                        if (Bus.UserHasAccessToSite(CurrentUser, site, true))
                        {
                            userSites.Add(site);
                        }
                    }

                    foreach (var thisSite in userSites)
                    {
                        // Only patients linked to a PatientUser are loaded. A site with none gets
                        // no node at all. A site whose patients all fail the access check below
                        // still gets a node with no children.
                        var patientsBySite = s.DbContext.Patients.Where(x => x.Site.SiteID == thisSite.SiteID && x.PatientUser != null).ToList();

                        if (patientsBySite != null && patientsBySite.Count > 0)
                        {
                            // The label is "LastName, FirstName" plus " (VisibleID) " when
                            // VisibleID is set, for example "Doe, Jane (A12) " with a trailing
                            // space. The id is the PatientID. The query is deferred and runs when
                            // the children are sorted below.
                            var patientsNodes = patientsBySite.Where(p => Bus.UserHasAccessToPatient(CurrentUser, p)).Select(p => new JstreeSiteData
                            {
                                data = p.LastName + ", " + p.FirstName + (String.IsNullOrEmpty(p.VisibleID) ? "" : " (" + p.VisibleID + ") "),
                                attr = new JstreeSiteDataAttr
                                {
                                    id = p.PatientID.ToString(),
                                    rel = "Patient"
                                }
                            });

                            var currentNode = new JstreeSiteData
                            {
                                data = thisSite.Name,
                                attr = new JstreeSiteDataAttr { id = "s" + thisSite.SiteID.ToString(), rel = "Site" },
                                children = patientsNodes.OrderBy(x => x.data).ToArray(),
                            };

                            var W = new List<JstreeSiteData>();
                            W.Add(currentNode);
                            // Concat and ToArray rebuild the array to append one site node per
                            // pass.
                            TreeNode = TreeNode.Concat(W).ToArray();
                        }
                    }

                }
                // Sites are sorted by name here; patients were already sorted by label inside each
                // site.
                classReturn.JSTreeData = TreeNode.OrderBy(x => x.data).ToArray();
            }
            catch (Exception X)
            {
                classReturn.JSTreeData = new JstreeSiteData[] { };
                return (classReturn);
            }
            return (classReturn);
        }

        /// <summary>
        /// Builds a site-to-patient tree for the comma-separated site IDs in request.Sites, keeping
        /// only the sites the current user may access. A temporary User built from request.Roles
        /// and those sites is passed to NotCurrentUserAsSpecialistOfPatient to choose the patients.
        /// Each patient node gets metadata "associated=true" or "associated=false", depending on
        /// whether CurrentUser.Patients contains that patient. Site nodes keep the request order
        /// and are not sorted. Any exception gives an empty tree.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public JSTreeClassResponse GetPatientTree(GetPatientTreeRequest request)
        {
            var classReturn = new JSTreeClassResponse();

            try
            {
                if (!this.UserIsAuthenticated())
                    throw new ApplicationException("User is not authenticated.");

                JstreeSiteData[] TreeNode = new JstreeSiteData[] { };
                using (UnitOfWorkScope s = new UnitOfWorkScope())
                {
                    List<int> siteIds = new List<int>();

                    // nUser is never saved. It only carries request.Roles and the accepted sites
                    // into the patient filter.
                    User nUser = new User();
                    nUser.Roles = request.Roles;

                    Func<Patient, bool> associationFunc = null;

                    // Empty entries are skipped, so "3,,7" yields sites 3 and 7. A non-numeric
                    // entry makes int.Parse throw, and First throws when no site has the ID;
                    // either way the call returns an empty tree. A repeated ID such as "3,3" adds
                    // the site twice and produces two identical site nodes.
                    var ids = request.Sites.Split(new [] { ',' });
                    foreach (var id in ids)
                    {
                        if (!string.IsNullOrEmpty(id))
                        {
                            var siteId = int.Parse(id);
                            var site = s.DbContext.Sites.First(x => x.SiteID == siteId);

                            if (site != null && Bus.UserHasAccessToSite(CurrentUser, site, true))
                            {
                                nUser.Sites.Add(site);
                                siteIds.Add(site.SiteID);
                            }
                        }
                    }


                    foreach (var currentSiteId in siteIds)
                    {
                        var thisSite = s.DbContext.Sites.Where(y => y.SiteID == currentSiteId).FirstOrDefault();
                        var patientsBySite = s.DbContext.Patients.Where(y => y.Site.SiteID == currentSiteId).ToList();

                        // The filter lambda is created once, on the first site, and then reused.
                        // It captures nUser, which by then already holds every accepted site.
                        if (associationFunc == null)
                            associationFunc = p => Bus.NotCurrentUserAsSpecialistOfPatient(nUser, p);

                        // ToString().ToLower() turns the Any result into "true" or "false", so the
                        // metadata reads, for example, "associated=true".
                        var patientsNodes = patientsBySite.Where(associationFunc).Select(p => new JstreeSiteData
                        {
                            data = p.LastName + ", " + p.FirstName +
                                   (String.IsNullOrEmpty(p.VisibleID)
                                        ? ""
                                        : " (" + p.VisibleID + ") "),
                            attr = new JstreeSiteDataAttr
                            {
                                id = p.PatientID.ToString(),
                                rel = "Patient",
                                metadata = new string[] 
                                        { 
                                            "associated=" + CurrentUser.Patients.Any(x => x.PatientID == p.PatientID).ToString().ToLower()
                                        }
                            }
                        });

                        // Unlike the broadcast tree, the site id here is the bare SiteID with no
                        // "s" prefix.
                        var currentNode = new JstreeSiteData
                        {
                            data = thisSite.Name,
                            attr = new JstreeSiteDataAttr { id = thisSite.SiteID.ToString(), rel = "Site" },
                            children = patientsNodes.OrderBy(x => x.data).ToArray(),
                        };

                        var W = new List<JstreeSiteData>();
                        W.Add(currentNode);
                        TreeNode = TreeNode.Concat(W).ToArray();
                    }

                }
                // There is no final sort: site nodes follow the order of the IDs in request.Sites.
                classReturn.JSTreeData = TreeNode;
            }
            catch (Exception P)
            {
                classReturn.JSTreeData = new JstreeSiteData[] { };
                return (classReturn);
            }
            return (classReturn);
        }

        /// <summary>
        /// Returns a flat list of specialty nodes that starts with an "All" entry and is filtered
        /// by Variation. Errors are reported through HasError and Errors, not as an empty list.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetSpecialtyTreeClassResponse GetSpecialtyTree(string Variation)
        {
            var returningResults = new GetSpecialtyTreeClassResponse();

            try
            {
                if (!this.UserIsAuthenticated())
                    throw new ApplicationException("User is not authenticated.");

                using (new UnitOfWorkScope())
                {
                    JstreeSiteData[] SpecialtyTree = new JstreeSiteData[] { };
                    // The literal text "undefined" is treated as an empty variation. That leaves
                    // only the "All" node, because no base class has an empty name.
                    if (Variation == "undefined")
                        Variation = "";
                    SpecialtyTree = this.GetSpecialtyTree(SpecialtyTree, Variation);

                    returningResults.Specialties = SpecialtyTree;
                }
            }
            catch (Exception X)
            {
                returningResults.HasError = true;
                returningResults.Errors = this.GetWebServiceErrors(X);
            }
            return returningResults;
        }

        /// <summary>
        /// Prepends a fixed "All" node with id "0" to the specialties whose runtime type's base
        /// class is named Variation. Each specialty is labelled by Name with SpecialtyID as its id.
        /// The result is appended to the array passed in.
        /// </summary>
        private JstreeSiteData[] GetSpecialtyTree(JstreeSiteData[] SpecialtyTree, string Variation)
        {
            var allNode = new JstreeSiteData[] { new JstreeSiteData
            {
                data = "All",
                attr = new JstreeSiteDataAttr { id = "0", rel = "Speciality" }
            }};

            using (UnitOfWorkScope s = new UnitOfWorkScope())
            {
                // All specialties are loaded with ToList, and the filter then runs in memory on
                // each entity's CLR type. For example, Variation "X" keeps only specialties whose
                // type derives directly from a class named X.
                var specialtyNodes = allNode.Concat(s.DbContext.Specialties.ToList().Where(sp => sp.GetType().BaseType.Name == Variation).Select(sp =>
                    new JstreeSiteData
                    {
                        data = sp.Name,
                        attr = new JstreeSiteDataAttr { id = sp.SpecialtyID.ToString(), rel = "Specialty" }
                    })).ToArray();
                SpecialtyTree = SpecialtyTree.Concat(specialtyNodes).ToArray();
            }
            return (SpecialtyTree);
        }

        /// <summary>
        /// Returns the user tree from getSiteSpecialists for PatientID, passing an empty starting
        /// array and false. Failures set HasError and Errors on the response.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetUsersClassResponse GetSpecialistTree(int PatientID)
        {
            var returningResults = new GetUsersClassResponse();
            try
            {
                if (!this.UserIsAuthenticated())
                    throw new ApplicationException("User is not authenticated.");

                using (UnitOfWorkScope s = new UnitOfWorkScope())
                {
                    JstreeSiteData[] UsersTree = new JstreeSiteData[] { };
                    UsersTree = this.getSiteSpecialists(PatientID, UsersTree, false);
                    returningResults.Users = UsersTree;
                }
            }
            catch (Exception X)
            {
                returningResults.HasError = true;
                returningResults.Errors = this.GetWebServiceErrors(X);
            }
            return returningResults;
        }

        /// <summary>
        /// Picks the sites whose users the caller may see and returns GetUsersTree for them. The
        /// not-authenticated exception is thrown outside any try. So, unlike the other tree
        /// methods, the caller receives the exception itself rather than a flagged response.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetUsersClassResponse GetUsersTreeByCurrentUser()
        {
            if (!this.UserIsAuthenticated())
                throw new ApplicationException("User is not authenticated.");

            GetUsersClassResponse returningResults = new GetUsersClassResponse();
            using (new UnitOfWorkScope())
            {
                IEnumerable<Site> sites;
                // serviceadmin sees every site. supersiteadmin sees its own sites plus everything
                // getSitesRecursive returns for each of them. Anyone else sees only
                // CurrentUser.Sites.
                if (HttpContextFactory.Current.User.IsInRole("serviceadmin"))
                {
                    sites = Bus.Dal.GetSites();
                }
                else if (HttpContextFactory.Current.User.IsInRole("supersiteadmin"))
                {
                    sites = CurrentUser.Sites;
                    // The loop walks a snapshot list of the user's own sites while sites grows
                    // through Union. Union is given a null comparer, so default equality removes
                    // repeats.
                    var scs = CurrentUser.Sites.ToList();
                    foreach (var site in scs)
                    {
                        // The super site admins should also see the user that is assigned to a site of deeper level
                        sites = (sites.Union(getSitesRecursive(site).ToList(), null));
                    }
                }
                else
                {
                    sites = CurrentUser.Sites;
                }

                Site parentSiteBackup = null;
                if (sites != null)
                {
                    try
                    {
                        // Any exception raised while ordering by ParentSite is swallowed, and the
                        // unordered sequence is kept.
                        var OrigSite = sites.OrderBy(x => x.ParentSite);
                        if (OrigSite != null && OrigSite.FirstOrDefault() != null)
                        {
                            sites = OrigSite;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                    // The ParentSite of the first site in the chosen order becomes the root parent
                    // passed to GetUsersTree. It stays null when there are no sites or when the
                    // first site has no parent.
                    parentSiteBackup = sites.FirstOrDefault();
                    if (parentSiteBackup != null)
                    {
                        parentSiteBackup = parentSiteBackup.ParentSite;
                    }
                }

                returningResults.Users = GetUsersTree(sites, parentSiteBackup);
            }

            return returningResults;
        }

        /// <summary>
        /// Builds the tree with GetUsersTreeRecursive from parentSite downward. For every site that
        /// isSiteIncluded does not find in the result, it builds a separate subtree from that
        /// site's descendants and appends its first node. The top level is sorted by label at the
        /// end.
        /// </summary>
        public JstreeSiteData[] GetUsersTree(IEnumerable<Site> sites, Site parentSite)
        {
            JstreeSiteData[] TreeNode;
            TreeNode = GetUsersTreeRecursive(sites, parentSite, false);

            foreach (Site site in sites)
            {
                if (!isSiteIncluded(site, TreeNode))
                {
                    var sitesToFilter = new List<Site>();
                    sitesToFilter.Add(site);
                    // Adding site and then removing it leaves the distinct result of
                    // getSitesRecursive(site), without site itself.
                    sitesToFilter = sitesToFilter.Union(getSitesRecursive(site).ToList()).Where(zzy => zzy != site).ToList();
                    Site parentSiteBackup = null;
                    if (sites != null)
                    {
                        // The ParentSite of the first remaining site is used as that subtree's
                        // root parent.
                        parentSiteBackup = sitesToFilter.FirstOrDefault();
                        if (parentSiteBackup != null)
                        {
                            parentSiteBackup = parentSiteBackup.ParentSite;
                        }
                    }
                    // First keeps only the top node of the subtree and throws if
                    // GetUsersTreeRecursive returns none.
                    JstreeSiteData currnode = GetUsersTreeRecursive(sitesToFilter, parentSiteBackup, false).First();

                    var TreeNode2 = TreeNode.ToList();
                    TreeNode2.Add(currnode);
                    TreeNode = TreeNode2.ToArray();
                }
            }
            var classReturn = TreeNode.OrderBy(zz => zz.data).ToArray();

            return classReturn;
        }
    }
}
