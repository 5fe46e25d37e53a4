/*
 * Group management web methods: they list, read, delete and save groups, each scoped to a set of
 * sites. Every method first checks that the user is authenticated, then works inside one
 * UnitOfWorkScope whose DbContext serves all queries and saves. GetAllowedSites decides which
 * sites the current user may see; the list methods, the CSV-filtered methods and DeleteGroup all
 * filter through it. Group lists come in two kinds, split by IsSecurityGroup: the CSV-filtered
 * methods and GetSecurityGroup read security groups, while the others read ordinary groups.
 */
using log4net;
using log4net.Config;
using SecondOpinion.Bus;
using SecondOpinion.DataModel;
using SecondOpinion.Dal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;
using Newtonsoft.Json;
using System.Net.Http;
using System.Runtime;
using LanraZo.Util;
using System.Text.RegularExpressions;
namespace SecondOpinion.ws
{
  public partial class utility : WebService
  {
    /// <summary>
    /// Picks sites by role. A serviceadmin gets every site from the data layer. A supersiteadmin
    /// gets their own sites plus whatever getSitesRecursive returns for each of them. Anyone else
    /// gets only CurrentUser.Sites.
    /// </summary>
    private IEnumerable<Site> GetAllowedSites()
    {
      IEnumerable<Site> sites;
      if (HttpContextFactory.Current.User.IsInRole("serviceadmin"))
      {
        sites = Bus.Dal.GetSites();
      }
      else if (HttpContextFactory.Current.User.IsInRole("supersiteadmin"))
      {
        // Union merges each site's recursive result into the running set and drops duplicates, so
        // a site reached from two parents appears once.
        sites = CurrentUser.Sites;
        // Copied to a list so the loop walks a fixed snapshot while sites is reassigned.
        var csites = CurrentUser.Sites.ToList();
        foreach (var z1 in csites)
        {
          sites = sites.Union(getSitesRecursive(z1).ToList());
        }
      }
      else
      {
        sites = CurrentUser.Sites;
      }
      return sites;
    }

    /// <summary>
    /// Returns the security-group tree for a caller-chosen set of sites. Failures are not thrown;
    /// they are reported through HasError and Errors.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public GetAllClassResponse GetGroupsTreeBySites(GroupsBySitesRequest request)
    {
      GetAllClassResponse response = new GetAllClassResponse();

      try
      {
        if (!UserIsAuthenticated())
        {
          throw new ApplicationException("User is not authenticated.");
        }

        using (var scope = new UnitOfWorkScope())
        {
          List<Site> sites = new List<Site>();
          #region get sites from request
          // Requested ids are checked against the allowed sites, so a caller cannot reach a site
          // just by naming it in csvSites.
          List<int> allowedSiteIds = GetAllowedSites().Select(x => x.SiteID).ToList();
          List<string> csvSites = request.csvSites.Split(',').ToList();
          List<int> intSiteIds = new List<int>();
          // Example: csvSites "3, 5,,x" with allowed ids {3} gives "3", " 5", "" and "x". The
          // empty entry is skipped, " 5" trims to 5 but is not allowed, and "x" fails to parse.
          // That leaves intSiteIds [3] and sites with site 3, if the database has it.
          foreach (string csvSite in csvSites)
          {
            if (!String.IsNullOrEmpty(csvSite))
            {
              string intsite = csvSite.Trim();
              int sInt = -1;
              if (int.TryParse(intsite, out sInt) && allowedSiteIds.Contains(sInt))
              {
                intSiteIds.Add(sInt);
                Site site1 = (from x in scope.DbContext.Sites where x.SiteID == sInt select x).FirstOrDefault();
                if (site1 != null)
                {
                  sites.Add(site1);
                }
              }
            }
          }

          #endregion
          #region get groups of these sites
          // Only security groups whose default site is one of the accepted ids are selected.
          IEnumerable<Group> groups = from x in scope.DbContext.Groups where intSiteIds.Contains(x.DefaultSite.SiteID) && x.IsSecurityGroup == true select x;
          #endregion
          response.Sites = GetGroupsTree(sites, groups, scope);
        }
      }
      catch (Exception ex)
      {
        response.HasError = true;
        response.Errors = GetWebServiceErrors(ex);
      }
      // An empty site list is sent back as null, not as an empty collection.
      if (response.Sites.Count() == 0)
      {
        response.Sites = null;
      }
      return response;
    }

    /// <summary>
    /// Builds the tree of ordinary (non-security) groups across every site the user may see; there
    /// is no request filter.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public GetAllClassResponse GetGroupsTree()
    {
      GetAllClassResponse response = new GetAllClassResponse();
      try
      {
        if (!UserIsAuthenticated())
        {
          throw new ApplicationException("User is not authenticated.");
        }

        using (var scope = new UnitOfWorkScope())
        {
          IEnumerable<Site> sites = GetAllowedSites();
          var siteIds = sites.Select(x => x.SiteID).ToList();
          // siteIds is materialised first so the query gets a plain id list to match against.
          IEnumerable<Group> groups = scope.DbContext.Groups.Where(x => siteIds.Contains(x.DefaultSite.SiteID) && x.IsSecurityGroup == false);

          response.Sites = GetGroupsTree(sites, groups, scope);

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
    /// Returns flat lists of security groups and their sites, each sorted by name, for the
    /// requested CSV sites. It has no try/catch, so exceptions, including the authentication one,
    /// go to the caller.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public GoupAndSiteInfo GetGroupListBySites(GroupsBySitesRequest request)
    {
      GoupAndSiteInfo response = new GoupAndSiteInfo();
      if (!UserIsAuthenticated())
      {
        throw new ApplicationException("User is not authenticated.");
      }

      using (var scope = new UnitOfWorkScope())
      {
        List<Site> sites = new List<Site>();
        #region get sites from request
        // Same parsing and allowed-site filter as GetGroupsTreeBySites.
        List<int> allowedSiteIds = GetAllowedSites().Select(x => x.SiteID).ToList();
        List<string> csvSites = request.csvSites.Split(',').ToList();
        List<int> intSiteIds = new List<int>();
        foreach (string csvSite in csvSites)
        {
          if (!String.IsNullOrEmpty(csvSite))
          {
            string intsite = csvSite.Trim();
            int sInt = -1;
            if (int.TryParse(intsite, out sInt) && allowedSiteIds.Contains(sInt))
            {
              intSiteIds.Add(sInt);
              Site site1 = (from x in scope.DbContext.Sites where x.SiteID == sInt select x).FirstOrDefault();
              if (site1 != null)
              {
                sites.Add(site1);
              }
            }
          }
        }

        #endregion
        #region get groups of these sites
        IEnumerable<Group> groups = from x in scope.DbContext.Groups where intSiteIds.Contains(x.DefaultSite.SiteID) && x.IsSecurityGroup == true select x;
        #endregion
        response.GroupInfo = groups.Select(x => new GroupInfo()
        {
          Id = x.GroupID,
          GroupName = x.Name
        }).OrderBy(zz => zz.GroupName).ToList();

        response.SiteInfo = sites.Select(x => new DefaultSiteInfo(x)).OrderBy(zz => zz.SiteName).ToList();

        return response;
      }

    }

    /// <summary>
    /// Flat, name-sorted lists of ordinary groups and of all sites the user may see.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public GoupAndSiteInfo GetGroupList()
    {
      GoupAndSiteInfo response = new GoupAndSiteInfo();
      if (!UserIsAuthenticated())
      {
        throw new ApplicationException("User is not authenticated.");
      }



      using (var scope = new UnitOfWorkScope())
      {
        IEnumerable<Site> sites = GetAllowedSites();
        var sIdList = sites.Select(x => x.SiteID).ToList();
        
         response.GroupInfo = scope.DbContext.Groups.Where(x=>sIdList.Contains(x.DefaultSite.SiteID) && x.IsSecurityGroup == false).Select(x => new GroupInfo()
          {
            Id = x.GroupID,
            GroupName=x.Name
          }).OrderBy(zz=>zz.GroupName).ToList();
       
        response.SiteInfo = sites.Select(x => new DefaultSiteInfo(x)).OrderBy(zz=>zz.SiteName).ToList();

        return response;
      }

    }

    /// <summary>
    /// Loads one ordinary group's member ids. An unknown id, or an id that belongs to a security
    /// group, leaves the response with its default values.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public GetGroupResponse GetGroup(GetGroupRequest request)
    {
      GetGroupResponse response = new GetGroupResponse();
      if (!UserIsAuthenticated())
      {
        throw new ApplicationException("User is not authenticated.");
      }

      using (var scope = new UnitOfWorkScope())
      {
        Group group = (from x in scope.DbContext.Groups where x.GroupID == request.GroupId && x.IsSecurityGroup == false select x).FirstOrDefault();
        if (group != null)
        {
          response.Patient_Ids = group.Patients.Select(x => x.PatientID).ToList();
          response.User_Ids = group.Users.Select(x => x.UserID).ToList();
          response.PatientsOfSite_Ids = group.PatientsOfSites.Select(x => x.SiteID).ToList();
          response.UsersOfSite_Ids = group.UsersOfSites.Select(x => x.SiteID).ToList();
          // Reports only the default site's id.
          response.DefaultSite = group.DefaultSite.SiteID;
        }
      }

      return response;

    }
    /// <summary>
    /// Same as GetGroup, except the lookup matches only security groups.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public GetGroupResponse GetSecurityGroup(GetGroupRequest request)
    {
      GetGroupResponse response = new GetGroupResponse();
      if (!UserIsAuthenticated())
      {
        throw new ApplicationException("User is not authenticated.");
      }

      using (var scope = new UnitOfWorkScope())
      {
        Group group = (from x in scope.DbContext.Groups where x.GroupID == request.GroupId && x.IsSecurityGroup == true select x).FirstOrDefault();
        if (group != null)
        {
          response.Patient_Ids = group.Patients.Select(x => x.PatientID).ToList();
          response.User_Ids = group.Users.Select(x => x.UserID).ToList();
          response.PatientsOfSite_Ids = group.PatientsOfSites.Select(x => x.SiteID).ToList();
          response.UsersOfSite_Ids = group.UsersOfSites.Select(x => x.SiteID).ToList();
          response.DefaultSite = group.DefaultSite.SiteID;
        }
      }

      return response;

    }

    /// <summary>
    /// Deletes a group of either kind. The group must have no default site, or a default site among
    /// the user's allowed sites. The method returns true whether or not anything was deleted.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool DeleteGroup(DeleteGroupRequest request)
    {
      if (!UserIsAuthenticated())
      {
        throw new ApplicationException("User is not authenticated.");
      }
      using (var scope = new UnitOfWorkScope())
      {

        Group group = (from x in scope.DbContext.Groups where x.GroupID == request.GroupId select x).FirstOrDefault();
        if (group != null && (group.DefaultSite == null || GetAllowedSites().Any(s => s.SiteID == group.DefaultSite.SiteID)))
        {
          scope.DbContext.Remove(group);
          scope.DbContext.SaveChanges();
        }
      }

      return true;
    }

    /// <summary>
    /// Creates the group when GroupId is 0 or less and otherwise updates the existing one. It then
    /// replaces all four membership collections with the selection in the request and always marks
    /// the group as non-security.
    /// </summary>
    [WebMethod(EnableSession = true)]
    public bool SaveGroup(SaveGroupRequest request)
    {
      if (!UserIsAuthenticated())
      {
        throw new ApplicationException("User is not authenticated.");
      }
      // Selections are tagged strings. For example, "Patient_42" gives Substring(8) = 42 and
      // "User_7" gives Substring(5) = 7. "PatientsOfSiteId_" and "UsersOfSiteId_" do not contain
      // "Patient_" or "User_", so each string lands in exactly one list. A tagged entry whose tail
      // is not a number makes int.Parse throw.
      List<int> patient_Ids = (from x in request.SelectedGroups where x.Contains("Patient_") select int.Parse(x.Substring(8))).ToList();
      List<int> user_Ids = (from x in request.SelectedGroups where x.Contains("User_") select int.Parse(x.Substring(5))).ToList();
      List<int> patientsOfSite_Ids = (from x in request.SelectedGroups where x.Contains("PatientsOfSiteId_") select int.Parse(x.Substring("PatientsOfSiteId_".Length))).ToList();
      List<int> usersOfSite_Ids = (from x in request.SelectedGroups where x.Contains("UsersOfSiteId_") select int.Parse(x.Substring("UsersOfSiteId_".Length))).ToList();

      using (var scope = new UnitOfWorkScope())
      {
        Group group = null;
        // Only a new group is added to the context. An existing one is tracked through the query
        // that loads it.
        if (request.GroupId > 0)
        {
          group = (from x in scope.DbContext.Groups where x.GroupID == request.GroupId select x).FirstOrDefault();
          group.UpdatedDt = DateTime.UtcNow;

        }
        else
        {
          group = new Group();
          group.CreatedDt = DateTime.UtcNow;
          scope.DbContext.Add(group);
        }

        group.IsSecurityGroup = false;
        group.Name = request.GroupName;
        // A GroupSiteId that matches no site leaves DefaultSite null.
        group.DefaultSite = (from x in scope.DbContext.Sites where x.SiteID == request.GroupSiteId select x).FirstOrDefault();





        // Ids with no matching row are dropped silently.
        List<Patient> patients = scope.DbContext.Patients.Where(x => patient_Ids.Contains(x.PatientID)).ToList();
        List<User> users = scope.DbContext.Users.Where(x => user_Ids.Contains(x.UserID)).ToList();
        List<Site> patientsOfSites = scope.DbContext.Sites.Where(x => patientsOfSite_Ids.Contains(x.SiteID)).ToList();
        List<Site> usersOfSites = scope.DbContext.Sites.Where(x => usersOfSite_Ids.Contains(x.SiteID)).ToList();

        // Each collection's count is captured before its loop because every Remove shrinks the
        // collection. Removing the first element that many times empties it, and then the new
        // members are assigned.
        int i;
        i = group.Patients.Count;
        for (int j = 0; j < i; j++)
        {
          group.Patients.Remove(group.Patients.FirstOrDefault());
        }
        i = group.Users.Count;
        for (int j = 0; j < i; j++)
        {
          group.Users.Remove(group.Users.FirstOrDefault());
        }
        i = group.PatientsOfSites.Count;
        for (int j = 0; j < i; j++)
        {
          group.PatientsOfSites.Remove(group.PatientsOfSites.FirstOrDefault());
        }
        i = group.UsersOfSites.Count;
        for (int j = 0; j < i; j++)
        {
          group.UsersOfSites.Remove(group.UsersOfSites.FirstOrDefault());
        }

        group.Patients = patients;
        group.Users = users;
        group.PatientsOfSites = patientsOfSites;
        group.UsersOfSites = usersOfSites;
 

        // One SaveChanges stores the group's fields and all membership changes together.
        scope.DbContext.SaveChanges();
      }

      return true;
    }
  }
}
