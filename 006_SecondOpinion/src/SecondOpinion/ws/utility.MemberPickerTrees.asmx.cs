/*
 * Builds jsTree node arrays for this web service: site trees with their groups and users, site
 * trees with their patients and users, and a community files and forms list for a patient or
 * referral. Each web method first checks authentication and opens a UnitOfWorkScope. It then
 * gathers sites or files and passes them to the recursive builders, which walk child sites by
 * matching each Site's ParentSite against the current parent. The result goes into the response's
 * Users or Sites array. Any exception is caught and returned through HasError and Errors, so
 * callers get a response object instead of a fault.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Web;
using System.Web.Configuration;
using System.Web.DynamicData;
using System.Web.Security;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.UI;
using log4net;
using LanraZo.Util;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using SecondOpinion.Dal;

namespace SecondOpinion.ws
{
	public partial class utility : System.Web.Services.WebService
	{
        /// <summary>
        /// Returns one node per site in sites whose ParentSite is parentSite and that passes the
        /// group/user filter, each with up to two header children (Groups, Users) filled by
        /// recursing into sm.Sites with sm as the new parent. noParent only changes rel on this
        /// level's site nodes; every recursive call passes false, so nested sites are tagged
        /// "Site".
        /// </summary>
        public JstreeSiteData[] GetUsersTreeRecursive(IEnumerable<Site> sites, Site parentSite, bool noParent = false)
        {
            var unitOfWork = new UnitOfWorkScope();
            IEnumerable<JstreeSiteData> subList = null;

            // The Select is deferred, so node building and the recursive calls run when the final
            // OrderBy(...).ToArray() enumerates it.
            subList = sites.Where(delegate(Site s)
            {
                bool ret = false;
                // A site survives only if it has a group or at least one user whose Roles is
                // supersiteadmin, siteadmin or user. A site whose users are all serviceadmin and
                // which has no groups is dropped, and so are its child sites, since recursion only
                // starts from kept sites.
                if (s.ParentSite == parentSite && (s.Groups.Count > 0 || s.Users.Count(u => u.Roles == UserRole.supersiteadmin.ToString() || u.Roles == UserRole.siteadmin.ToString() || u.Roles == UserRole.user.ToString()) > 0))
                {
                    ret = true;
                }
                return ret;
            }).Select(delegate(Site sm)
            {
                JstreeSiteData ret = new JstreeSiteData();

                ret.metadata = new Dictionary<string, object>();
                // Site nodes carry both metadata keys, with GroupID null, so client code can read
                // the same keys on site and group nodes.
                ret.metadata["SiteID"] = sm.SiteID.ToString();
                ret.metadata["GroupID"] = null;

                ret.data = sm.Name;
                ret.attr = new JstreeSiteDataAttr();
                // Site node ids are the bare SiteID, while group and user ids carry a "Group_" or
                // "User_" prefix.
                ret.attr.id = sm.SiteID.ToString();
                if (noParent == true)
                {
                    ret.attr.rel = "Site_NoParent";
                }
                else
                {
                    ret.attr.rel = "Site";
                }

                var tmpGroups = new List<JstreeSiteData>();

                foreach (var g in sm.Groups)
                {
                    JstreeSiteData gg = new JstreeSiteData();

                    gg.metadata = new Dictionary<string, object>();
                    gg.metadata["GroupID"] = g.GroupID.ToString();
                    gg.metadata["SiteID"] = sm.SiteID.ToString();

                    gg.data = g.Name;
                    gg.attr = new JstreeSiteDataAttr();
                    // The suffix is the group's DefaultSite, not necessarily sm: group 7 listed
                    // under site 4 but defaulting to site 3 gets "Group_7_3".
                    gg.attr.id = "Group_" + g.GroupID.ToString() + "_" + g.DefaultSite.SiteID.ToString();
                    gg.attr.rel = "Group";
                    tmpGroups.Add(gg);
                }

                var tmpUsers = new List<JstreeSiteData>();
                int roleNotFiltered = 0;

                foreach (var u in sm.Users)
                {
                    // Which users the caller may see depends on isServiceAdmin, isSuperSiteAdmin
                    // and isSiteAdmin. A service admin sees every user, a super site admin sees
                    // all but serviceadmin users, and a site admin sees all but serviceadmin and
                    // supersiteadmin users. If none of the three checks is true, every user lands
                    // in the else branch.
                    if (isServiceAdmin() || (isSuperSiteAdmin() && u.Roles != "serviceadmin") || (isSiteAdmin() && u.Roles != "serviceadmin" && u.Roles != "supersiteadmin"))
                    {
                        JstreeSiteData uu = new JstreeSiteData();

                        uu.metadata = new Dictionary<string, object>();
                        uu.metadata["UserID"] = u.UserID.ToString();
                        uu.metadata["SiteID"] = sm.SiteID.ToString();

                        // User labels here are "First Last", unlike the "Last, First" labels built
                        // in GetGroupsTreeRecursive.
                        uu.data = u.FirstName + " " + u.LastName;
                        uu.attr = new JstreeSiteDataAttr();
                        uu.attr.id = "User_" + u.UserID.ToString() + "_" + sm.SiteID;
                        uu.attr.rel = "User";
                        tmpUsers.Add(uu);
                    }
                    else
                    {
                        // Counts users hidden by the role check, so the first branch below can
                        // tell that the site has users even when none are visible.
                        roleNotFiltered++;
                    }
                }

                // Picks the children layout. Groups plus any users, visible or hidden, gives
                // Groups and Users headers. Groups alone gives only a Groups header. Visible users
                // alone gives only a Users header. Example: 2 groups and 1 hidden user gives both
                // headers, while 0 groups and 1 hidden user leaves children unset.
                if (tmpGroups.Count > 0 && tmpUsers.Count + roleNotFiltered > 0)
                {
                    var groupsClone = tmpGroups.ToArray().ToList();
                    groupsClone.Add(new JstreeSiteData { data = "Groups", metadata = new Dictionary<string, object>(), attr = new JstreeSiteDataAttr { rel = "GroupsHeader", id = "GroupsOfSiteId_" + sm.SiteID } });
                    sortList(groupsClone);

                    var itemsClone = tmpUsers.ToArray().ToList();
                    itemsClone.Add(new JstreeSiteData { data = "Users", metadata = new Dictionary<string, object>(), attr = new JstreeSiteDataAttr { rel = "UsersHeader", id = "UsersOfSiteId_" + sm.SiteID } });
                    sortList(itemsClone);

                    ret.children = new List<JstreeSiteData>
                    {
                        new JstreeSiteData
                        {
                            // The Groups header merges nodes from GetGroupsTreeRecursive, labelled
                            // "Name (DefaultSite)" with id "Group_{id}", with this site's
                            // tmpGroups nodes, labelled "Name" with id "Group_{id}_{site}", the
                            // latter sorted by name.
                            data = "Groups",
                            metadata = new Dictionary<string, object>(),
                            attr = new JstreeSiteDataAttr { rel = "GroupsHeader", id = "GroupsOfSiteId_" + sm.SiteID },
                            children = GetGroupsTreeRecursive(sm.Sites, sm.Groups, unitOfWork)
                                .Union(tmpGroups.OrderBy(zz => zz.data)).ToArray()
                        },
                        new JstreeSiteData
                        {
                            data = "Users",
                            metadata = new Dictionary<string, object>(),
                            attr = new JstreeSiteDataAttr { rel = "UsersHeader", id = "UsersOfSiteId_" + sm.SiteID },
                            children = GetUsersTreeRecursive(sm.Sites, sm, false)
                                .Union(tmpUsers.OrderBy(zz => zz.data)).ToArray()
                        }
                    }.ToArray();
                }
                else if (tmpGroups.Count > 0)
                {
                    var groupsClone = tmpGroups.ToArray().ToList();
                    groupsClone.Add(new JstreeSiteData { data = "Groups", metadata = new Dictionary<string, object>(), attr = new JstreeSiteDataAttr { rel = "GroupsHeader", id = "GroupsOfSiteId_" + sm.SiteID } });
                    sortList(groupsClone);

                    ret.children = new List<JstreeSiteData>
						{
							new JstreeSiteData
							{
								// In this branch the Groups header's children come only from
								// GetGroupsTreeRecursive; the tmpGroups nodes are not attached.
								data = "Groups",
								metadata = new Dictionary<string, object>(),
								attr = new JstreeSiteDataAttr { rel = "GroupsHeader", id = "GroupsOfSiteId_" + sm.SiteID },
								children = GetGroupsTreeRecursive(sm.Sites, sm.Groups, unitOfWork)
							}
						}.ToArray();
                }
                else if (tmpUsers.Count > 0)
                {
                    var itemsClone = tmpUsers.ToArray().ToList();
                    itemsClone.Add(new JstreeSiteData { data = "Users", metadata = new Dictionary<string, object>(), attr = new JstreeSiteDataAttr { rel = "UsersHeader", id = "UsersOfSiteId_" + sm.SiteID } });
                    sortList(itemsClone);

                    ret.children = new List<JstreeSiteData>
						{
							new JstreeSiteData
							{
								// In this branch the Users header's children are only the
								// child-site nodes from recursion over sm.Sites; the tmpUsers
								// nodes are not attached here.
								data = "Users",
								metadata = new Dictionary<string, object>(),
								attr = new JstreeSiteDataAttr { rel = "UsersHeader", id = "UsersOfSiteId_" + sm.SiteID },
								children = GetUsersTreeRecursive(sm.Sites, sm, false)
							}
						}.ToArray();
                }

                return ret;
            });

            // Orders sibling sites by display name; this enumeration is what runs the deferred
            // Select above.
            return subList.OrderBy(zz => zz.data).ToArray();
        }

        /// <summary>
        /// Returns a flat user listing for the caller's sites. It collects users from
        /// GetAllRootSites, then fills the array in three passes whose order follows the caller's
        /// role. With no match on CurrentUser.Roles, Users is left as an empty array.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetUsersClassResponse GetUsersTree()
        {
            GetUsersClassResponse resp = new GetUsersClassResponse();

            try
            {
                if (!UserIsAuthenticated()) throw new ApplicationException("User is not authenticated.");

                using (new UnitOfWorkScope())
                {
                    var sites = GetAllRootSites(CurrentUser, true);
                    // Flattens users across all sites, keeps the first entry per UserID (user 5 in
                    // sites A and B appears once), then sorts by the Roles string. For the
                    // lowercase role names this orders them serviceadmin, siteadmin,
                    // supersiteadmin, user.
                    var users = sites.SelectMany(s => s.Users, (s, u) => u).GroupBy(u => u.UserID).Select(grp => grp.First()).ToList().OrderBy(u => u.Roles).ToList();
                    var superSiteAdmins = new JstreeSiteData[] { };

                    // Each helper receives the array built so far and returns the extended array,
                    // so the calls must stay chained in this order. Only the siteadmin case passes
                    // true to getSuperSiteAdmins.
                    switch (CurrentUser.Roles)
                    {
                        case "serviceadmin":
                            superSiteAdmins = getSuperSiteAdmins(users, superSiteAdmins, false);
                            superSiteAdmins = getSiteAdmins(users, superSiteAdmins, false);
                            superSiteAdmins = getSiteUsers(users, superSiteAdmins, false);
                            break;
                        case "supersiteadmin":
                            superSiteAdmins = getSuperSiteAdmins(users, superSiteAdmins, false);
                            superSiteAdmins = getSiteAdmins(users, superSiteAdmins, false);
                            superSiteAdmins = getSiteUsers(users, superSiteAdmins, false);
                            break;
                        case "siteadmin":
                            superSiteAdmins = getSuperSiteAdmins(users, superSiteAdmins, true);
                            superSiteAdmins = getSiteAdmins(users, superSiteAdmins, false);
                            superSiteAdmins = getSiteUsers(users, superSiteAdmins, false);
                            break;
                    }

                    resp.Users = superSiteAdmins;
                }
            }
            catch (Exception ex)
            {
                // Errors are reported in the response body; the method still returns normally.
                resp.HasError = true;
                resp.Errors = GetWebServiceErrors(ex);
            }

            return resp;
        }
        
        /// <summary>
        /// Returns tree nodes for the community files and forms of the site that owns the requested
        /// patient or referral. Files are grouped into folder nodes by ContainerName, loose files
        /// become leaves, and forms that qualify are nested under one "Forms" header appended at
        /// the end.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetAllClassResponse GetAllCommunityFiles(GetAllClassRequest request)
        {
            GetAllClassResponse resp = new GetAllClassResponse();

            try
            {
                if (!UserIsAuthenticated()) throw new ApplicationException("User is not authenticated.");

                using (var unitOfWork = new UnitOfWorkScope())
                {
                    Site site = null;

                    // A Patient resolves to its own site and a Referral to its patient's site. Any
                    // other curObjIdType, or an id that matches nothing, leaves site null, so
                    // site.SiteID below throws and the catch returns an error response.
                    switch (request.curObjIdType)
                    {
                        case "Patient":
                            site = unitOfWork.DbContext.Patients.Where(p => p.PatientID == request.curObjId).Select(p => p.Site).FirstOrDefault();
                            break;
                        case "Referral":
                            site = unitOfWork.DbContext.Referrals.Where(r => r.ReferralID == request.curObjId).Select(r => r.Patient.Site).FirstOrDefault();
                            break;
                    }

                    var requestData = new GetObjectContentsRequest()
                    {
                        CurrentViewMode = IDType.CommunityFile.ToString(),
                        isShare = false,
                        IncludeAll = false,
                        ParentObjectID = site.SiteID,
                        ParentObjectIDType = "Site"
                    };

                    var CommunityFiles = GetAllSiteCommunityFiles(site, unitOfWork, requestData).ToList();
                    var CommunityForms = GetAllSiteCommunityForms(site, unitOfWork, requestData).ToList();
                    var communityFormDialogs = new List<CommunityForm>();

                    // Keeps a form only if a DocumentType with its GUID exists for this
                    // curObjIdType and has ShowInNewDocList set. This runs one query per form.
                    foreach (var commForm in CommunityForms)
                    {
                        var documentType = unitOfWork.DbContext.DocumentTypes.Where(x => x.GUID == commForm.DocumentTypeGUID && x.ParentIDType == request.curObjIdType).FirstOrDefault();

                        if (documentType != null && documentType.ShowInNewDocList == true)
                        {
                            communityFormDialogs.Add(commForm);
                        }
                    }

                    // Each distinct ContainerName becomes a label-only folder node with no id or
                    // children. When some files have no container, the null key also yields a
                    // node.
                    var groupedCommunityFiles = CommunityFiles.GroupBy(x => x.ContainerName).ToList();

                    var folderChildren = groupedCommunityFiles.Select(x => new JstreeSiteData()
                    {
                        data = x.Key
                    });

                    // Files without a container are also listed as leaves with id
                    // "CommunityFile_{id}", so the client can open them directly.
                    var obj = CommunityFiles.Where(x => x.ContainerName == null).ToList().Select(a => new JstreeSiteData()
                    {
                        data = a.Description,
                        attr = new JstreeSiteDataAttr() { id = "CommunityFile_" + a.CommunityFileID, rel = "CommunityFile" },
                    });

                    folderChildren = folderChildren.Union(obj);

                    // The label lookup uses First, which would throw on a missing GUID. The filter
                    // above only kept forms whose GUID matched a DocumentType, so a match exists.
                    var jsonCommunityForms = communityFormDialogs.Select(a => new JstreeSiteData()
                    {
                        data = unitOfWork.DbContext.DocumentTypes.First(x => x.GUID == a.DocumentTypeGUID).Name,
                        attr = new JstreeSiteDataAttr() { id = "CommFormDialog_" + a.CommunityFormID, rel = "CommunityDialogForm" },
                    });

                    if (jsonCommunityForms.Count() > 0)
                    {
                        // The header's fixed id "CommFormHeader_-1" and its rel let the client
                        // tell it apart from folders and files. It is added only when at least one
                        // form qualified.
                        var jsonCommFormHeader = new JstreeSiteData()
                        {
                            data = "Forms",
                            attr = new JstreeSiteDataAttr() { id = "CommFormHeader_-1", rel = "CommunityFormHeader" },
                            children = jsonCommunityForms.ToArray(),
                        };

                        var listComm = new List<JstreeSiteData>();
                        listComm.Add(jsonCommFormHeader);

                        folderChildren = folderChildren.Union(listComm).ToArray();
                    }

                    resp.Sites = folderChildren.ToArray();
                }
            }
            catch (Exception ex)
            {
                resp.HasError = true;
                resp.Errors = GetWebServiceErrors(ex);
            }

            return resp;
        }
        
        /// <summary>
        /// Same site walk and filter as GetUsersTreeRecursive, but the first header lists patients
        /// instead of groups. That header's nested sites come from recursing into this method,
        /// while the Users header's nested sites come from GetUsersTreeRecursive, so they show
        /// groups and users rather than patients.
        /// </summary>
        public JstreeSiteData[] GetPatientsAndUsersTreeRecursive(IEnumerable<Site> sites, Site parentSite, bool noParent = false)
        {
            var unitOfWork = new UnitOfWorkScope();
            IEnumerable<JstreeSiteData> subList = null;

            subList = sites.Where(delegate (Site s)
            {
                bool ret = false;
                // The filter still tests groups and users, not patients, so a site with only
                // patients is left out together with its child sites.
                if (s.ParentSite == parentSite && (s.Groups.Count > 0 || s.Users.Count(u => u.Roles == UserRole.supersiteadmin.ToString() || u.Roles == UserRole.siteadmin.ToString() || u.Roles == UserRole.user.ToString()) > 0))
                {
                    ret = true;
                }
                return ret;
            }).Select(delegate (Site sm)
            {
                JstreeSiteData ret = new JstreeSiteData();

                ret.metadata = new Dictionary<string, object>();
                ret.metadata["SiteID"] = sm.SiteID.ToString();

                ret.data = sm.Name;
                ret.attr = new JstreeSiteDataAttr();
                ret.attr.id = sm.SiteID.ToString();
                if (noParent == true)
                {
                    ret.attr.rel = "Site_NoParent";
                }
                else
                {
                    ret.attr.rel = "Site";
                }

                var tmpPatients = new List<JstreeSiteData>();

                foreach (var g in sm.Patients)
                {
                    JstreeSiteData gg = new JstreeSiteData();

                    gg.metadata = new Dictionary<string, object>();
                    gg.metadata["PatientID"] = g.PatientID.ToString();
                    gg.metadata["SiteID"] = sm.SiteID.ToString();

                    gg.data = g.LastName + ", " + g.FirstName + " (" + g.VisibleID + ")";
                    gg.attr = new JstreeSiteDataAttr();
                    // The id suffix is the patient's own Site, which for patients reached via
                    // PatientsOfSites below can differ from sm.
                    gg.attr.id = "Patient_" + g.PatientID.ToString() + "_" + g.Site.SiteID.ToString();
                    gg.attr.rel = "Patient";
                    tmpPatients.Add(gg);
                }

                // Patients linked through PatientsOfSites are appended after the site's own
                // patients, using the same label and id format.
                foreach (var g in sm.PatientsOfSites.SelectMany(x => x.Patients))
                {
                    JstreeSiteData gg = new JstreeSiteData();

                    gg.metadata = new Dictionary<string, object>();
                    gg.metadata["PatientID"] = g.PatientID.ToString();
                    gg.metadata["SiteID"] = sm.SiteID.ToString();

                    gg.data = g.LastName + ", " + g.FirstName + " (" + g.VisibleID + ")";
                    gg.attr = new JstreeSiteDataAttr();
                    gg.attr.id = "Patient_" + g.PatientID.ToString() + "_" + g.Site.SiteID.ToString();
                    gg.attr.rel = "Patient";
                    tmpPatients.Add(gg);
                }

                var tmpUsers = new List<JstreeSiteData>();
                int roleNotFiltered = 0;

                // Users are visited in last-name order; the same visibility rule as in
                // GetUsersTreeRecursive decides which become nodes.
                foreach (var u in sm.Users.ToList().OrderBy(user => user.LastName))
                {
                    if (isServiceAdmin() || (isSuperSiteAdmin() && u.Roles != "serviceadmin") || (isSiteAdmin() && u.Roles != "serviceadmin" && u.Roles != "supersiteadmin"))
                    {
                        JstreeSiteData uu = new JstreeSiteData();

                        uu.metadata = new Dictionary<string, object>();
                        uu.metadata["UserID"] = u.UserID.ToString();
                        uu.metadata["SiteID"] = sm.SiteID.ToString();

                        uu.data = u.FirstName + " " + u.LastName;
                        uu.attr = new JstreeSiteDataAttr();
                        uu.attr.id = "User_" + u.UserID + "_" + sm.SiteID;
                        uu.attr.rel = "User";
                        tmpUsers.Add(uu);
                    }
                    else
                    {
                        roleNotFiltered++;
                    }
                }

                // Same three-way choice as the users tree, with patients in place of groups.
                // Hidden users still count toward the combined branch.
                if (tmpPatients.Count > 0 && tmpUsers.Count + roleNotFiltered > 0)
                {
                    var patientsClone = tmpPatients.ToArray().ToList();
                    patientsClone.Add(new JstreeSiteData { data = Resources.gResources.String_Patient + "s", metadata = new Dictionary<string, object>(), attr = new JstreeSiteDataAttr { rel = "PatientsHeader", id = "PatientsOfSiteId_" + sm.SiteID } });
                    sortList(patientsClone);

                    var itemsClone = tmpUsers.ToArray().ToList();
                    itemsClone.Add(new JstreeSiteData { data = "Users", metadata = new Dictionary<string, object>(), attr = new JstreeSiteDataAttr { rel = "UsersHeader", id = "UsersOfSiteId_" + sm.SiteID } });
                    sortList(itemsClone);

                    ret.children = new List<JstreeSiteData>
                    {
                        new JstreeSiteData
                        {
                            // The header label is the localized patient string with "s" appended.
                            // Its children are nested patient/user site nodes followed by this
                            // site's patients, the latter sorted by label.
                            data = Resources.gResources.String_Patient + "s",
                            metadata = new Dictionary<string, object>(),
                            attr = new JstreeSiteDataAttr { rel = "PatientsHeader", id = "PatientsOfSiteId_" + sm.SiteID },
                            children = GetPatientsAndUsersTreeRecursive(sm.Sites, sm, false)
                                .Union(tmpPatients.OrderBy(zz => zz.data)).ToArray()
                        },
                        new JstreeSiteData
                        {
                            data = "Users",
                            metadata = new Dictionary<string, object>(),
                            attr = new JstreeSiteDataAttr { rel = "UsersHeader", id = "UsersOfSiteId_" + sm.SiteID },
                            children = GetUsersTreeRecursive(sm.Sites, sm, false)
                                .Union(tmpUsers.OrderBy(zz => zz.data)).ToArray()
                        }
                    }.ToArray();
                }
                else if (tmpPatients.Count > 0)
                {
                    var patientsClone = tmpPatients.ToArray().ToList();
                    patientsClone.Add(new JstreeSiteData { data = Resources.gResources.String_Patient + "s", metadata = new Dictionary<string, object>(), attr = new JstreeSiteDataAttr { rel = "PatientsHeader", id = "PatientsOfSiteId_" + sm.SiteID } });
                    sortList(patientsClone);

                    ret.children = new List<JstreeSiteData>
						{
							new JstreeSiteData
							{
								// Here the Patients header holds only the nested site nodes from
								// recursion; tmpPatients are not attached in this branch.
								data = Resources.gResources.String_Patient + "s",
								metadata = new Dictionary<string, object>(),
								attr = new JstreeSiteDataAttr { rel = "PatientsHeader", id = "PatientsOfSiteId_" + sm.SiteID },
								children = GetPatientsAndUsersTreeRecursive(sm.Sites, sm, false),
							}
						}.ToArray();
                }
                else if (tmpUsers.Count > 0)
                {
                    var itemsClone = tmpUsers.ToArray().ToList();
                    itemsClone.Add(new JstreeSiteData { data = "Users", metadata = new Dictionary<string, object>(), attr = new JstreeSiteDataAttr { rel = "UsersHeader", id = "UsersOfSiteId_" + sm.SiteID } });
                    sortList(itemsClone);

                    ret.children = new List<JstreeSiteData>
						{
							new JstreeSiteData
							{
								data = "Users",
								metadata = new Dictionary<string, object>(),
								attr = new JstreeSiteDataAttr { rel = "UsersHeader", id = "UsersOfSiteId_" + sm.SiteID },
								children = GetUsersTreeRecursive(sm.Sites, sm, false)
							}
						}.ToArray();
                }

                return ret;
            });

            return subList.OrderBy(zz => zz.data).ToArray();
        }

        /// <summary>
        /// Builds the tree rooted at parentSite. For each input site that isSiteIncluded reports as
        /// absent, it builds that site's branch on its own and appends it at the top level, then
        /// sorts the top level by label.
        /// </summary>
        public JstreeSiteData[] GetPatientsAndUsersTree(IEnumerable<Site> sites, Site parentSite)
        {
            var resultTree = GetPatientsAndUsersTreeRecursive(sites, parentSite);

            foreach (var site in sites)
            {
                if (!isSiteIncluded(site, resultTree))
                {
                    var tmp = new List<Site>();
                    tmp.Add(site);
                    // Combines the missing site with the sites from getSitesRecursive, then keeps
                    // only those whose ParentSite equals parentSite.
                    tmp = tmp.Union(getSitesRecursive(site)).ToList();

                    tmp = tmp.Where(_x => _x.ParentSite == parentSite).ToList();
                    Site newParentSite = null;

                    if (sites != null)
                    {
                        // When tmp is non-empty, newParentSite ends up equal to parentSite,
                        // because every kept site has that parent. When tmp is empty it stays
                        // null.
                        newParentSite = tmp.FirstOrDefault();
                        if (newParentSite != null)
                        {
                            newParentSite = newParentSite.ParentSite;
                        }

                    }

                    // First throws if the rebuild yields no node, for example when the kept sites
                    // fail the group/user filter. The exception reaches the calling web method's
                    // catch.
                    var obj = GetPatientsAndUsersTreeRecursive(tmp, newParentSite).First();
                    List<JstreeSiteData> ls = resultTree.ToList();
                    ls.Add(obj);
                    resultTree = ls.ToArray<JstreeSiteData>();
                }
            }

            return resultTree.OrderBy(zz => zz.data).ToArray();
        }

        /// <summary>
        /// Chooses the sites the caller may see and derives the top-level parent from them, then
        /// delegates to the tree builder. A service admin gets every site. A super site admin gets
        /// their own sites plus getSitesRecursive of each. Anyone else gets only their own sites.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetAllClassResponse GetPatientsAndUsersTree()
        {
            GetAllClassResponse resp = new GetAllClassResponse();

            try
            {
                if (!UserIsAuthenticated()) throw new ApplicationException("User is not authenticated.");

                using (new UnitOfWorkScope())
                {
                    IEnumerable<Site> sites = null;

                    if (HttpContextFactory.Current.User.IsInRole(UserRole.serviceadmin.ToString()))
                    {
                        sites = Bus.Dal.GetSites();
                    }
                    else if (HttpContextFactory.Current.User.IsInRole(UserRole.supersiteadmin.ToString()))
                    {
                        sites = CurrentUser.Sites;
                        var tmpSites = CurrentUser.Sites.ToList();

                        foreach (var s in tmpSites)
                        {
                            // Union removes duplicate entries when a site is both assigned
                            // directly and reached through another site.
                            sites = sites.Union(getSitesRecursive(s).ToList());
                        }
                    }
                    else
                    {
                        sites = CurrentUser.Sites;
                    }

                    Site parentSite = null;

                    if (sites != null)
                    {
                        try
                        {
                            // OrderBy is lazy, so FirstOrDefault inside the try forces the sort.
                            // If ordering by ParentSite throws, the exception is swallowed and the
                            // original order is kept.
                            var sorted = sites.OrderBy(x => x.ParentSite);

                            if (sorted != null && sorted.FirstOrDefault() != null)
                            {
                                sites = sorted;
                            }
                        }
                        catch (Exception)
                        {
                        }

                        // The first site's ParentSite becomes the root level: only sites with that
                        // same parent start the tree, and the others are added afterwards by the
                        // missing-site pass.
                        parentSite = sites.FirstOrDefault();
                        if (parentSite != null)
                        {
                            parentSite = parentSite.ParentSite;
                        }
                    }

                    resp.Sites = GetPatientsAndUsersTree(sites, parentSite);
                }
            }
            catch (Exception ex)
            {
                resp.HasError = true;
                resp.Errors = GetWebServiceErrors(ex);
            }

            return resp;
        }

        /// <summary>
        /// Same as GetPatientsAndUsersTree, but the site set comes from the request's
        /// comma-separated id list instead of the caller's role.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public GetAllClassResponse GetPatientsAndUsersTreeBySites(GroupsBySitesRequest request)
        {
            GetAllClassResponse resp = new GetAllClassResponse();
            try
            {
                if (!UserIsAuthenticated()) throw new ApplicationException("User is not authenticated.");
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    List<Site> siteLs = new List<Site>();
                    // Example: "3, 5,,x" yields ids 3 and 5. Empty entries and non-numeric text
                    // are skipped, and ids with no matching Site are dropped. A null csvSites
                    // makes Split throw, which becomes an error response.
                    var siteData = request.csvSites.Split(',').ToList<string>();
                    List<int> siteList = new List<int>();
                    foreach (string s in siteData)
                    {
                        if (string.IsNullOrEmpty(s)) continue;
                        var tmp = s.Trim();
                        int sInt = -1;
                        if (int.TryParse(tmp, out sInt))
                        {
                            siteList.Add(sInt);
                            // One database query per parsed id.
                            var site = unitOfWork.DbContext.Sites.Where(x => x.SiteID == sInt).FirstOrDefault();
                            if (site != null)
                            {
                                siteLs.Add(site);
                            }
                        }
                    }
                    IEnumerable<Site> sites = null;
                    sites = siteLs.ToArray();
                    Site parentSite = null;
                    if (sites != null)
                    {
                        try
                        {
                            // Same guarded sort and parent selection as the role-based overload.
                            var sorted = sites.OrderBy(x => x.ParentSite);

                            if (sorted != null && sorted.FirstOrDefault() != null)
                            {
                                sites = sorted;
                            }
                        }
                        catch (Exception)
                        {
                        }

                        parentSite = sites.FirstOrDefault();
                        if (parentSite != null)
                        {
                            parentSite = parentSite.ParentSite;
                        }
                    }

                    resp.Sites = GetPatientsAndUsersTree(sites, parentSite);
                }
            }
            catch (Exception ex)
            {
                resp.HasError = true;
                resp.Errors = GetWebServiceErrors(ex);
            }

            return resp;
        }

        /// <summary>
        /// Builds one node per group from the groups argument, without descending into child sites.
        /// Each node is labelled "Name (DefaultSite name)" and holds a Patients header and a Users
        /// header. Patients come from the group's Patients plus those of its PatientsOfSites, and
        /// users from Users plus those of its UsersOfSites. Each header's children are sorted by
        /// label.
        /// </summary>
        public JstreeSiteData[] GetGroupsTreeRecursive(IEnumerable<Site> sites, IEnumerable<Group> groups, UnitOfWorkScope unitOfWork)
        {
            IEnumerable<JstreeSiteData> subList = null;
            var groupList = groups.ToList();

            subList = groupList.Select(x => new JstreeSiteData()
            {
                data = x.Name + " (" + x.DefaultSite.Name + ")",
                attr = new JstreeSiteDataAttr() { id = "Group_" + x.GroupID, rel = "Group" },
                children = new List<JstreeSiteData>()
                {
                    new JstreeSiteData()
                    {
                        data=Resources.gResources.String_Patient + "s",
                        attr = new JstreeSiteDataAttr() { rel = "PatientsHeader", id = "PatientsOfSiteId_" + x.DefaultSite.SiteID},
                        children = x.Patients.Select(y => new JstreeSiteData()
                        {
                            data = y.LastName + ", " + y.FirstName + " (" + y.VisibleID + ")",
                            attr = new JstreeSiteDataAttr() {id = "Patient_" + y.PatientID, rel = "Patient"}
                        }).Union(x.PatientsOfSites.SelectMany(y => y.Patients, (y,z) => new JstreeSiteData() {
                            data = z.LastName + ", " + z.FirstName + " (" + z.VisibleID + ")",
                            attr = new JstreeSiteDataAttr() {id = "Patient_" + z.PatientID, rel = "Patient"}
                        })).OrderBy(zz => zz.data).ToArray()
                    },
                    new JstreeSiteData()
                    {
                        data = "Users",
                        attr = new JstreeSiteDataAttr() { rel = "UsersHeader", id = "UsersOfSiteId_" + x.DefaultSite.SiteID},
                        children= x.Users.Select(y => new JstreeSiteData()
                        {
                            data = y.LastName + ", " + y.FirstName,
                            attr = new JstreeSiteDataAttr() {id = "User_" + y.UserID, rel="User"}
                        }).Union(x.UsersOfSites.SelectMany(y => y.Users, (y,z) => new JstreeSiteData() {
                            data = z.LastName + ", " + z.FirstName,
                            attr = new JstreeSiteDataAttr() {id = "User_" + z.UserID, rel = "User"}
                        })).OrderBy(zz => zz.data).ToArray().ToArray()
                    }
                }.ToArray()
            }).OrderBy(zz => zz.data);
            // The list is already ordered by label; this ordering and ToArray return the final
            // sibling array.
            return subList.OrderBy(zz => zz.data).ToArray();
        }

        /// <summary>
        /// Returns the group nodes from GetGroupsTreeRecursive as a new array.
        /// </summary>
        public JstreeSiteData[] GetGroupsTree(IEnumerable<Site> sites, IEnumerable<Group> groups, UnitOfWorkScope unitOfWork)
        {
            var resultTree = GetGroupsTreeRecursive(sites, groups, unitOfWork);
            return resultTree.ToArray();
        }
	}
}
