/*
 * Builds and checks the list of staff and sites that the logged-in user may pick when assigning
 * peer reviews. GetCurrentUser reads the user ID from the session and loads that user with their
 * sites. LoadCatalog requires an eligible user. It collects the sites that user can reach and the
 * other eligible users at those sites, counts users per site, and builds readable site paths.
 * ValidateSelection rebuilds the catalog on every call and checks the submitted IDs against it. It
 * then turns the selection into a non-overlapping set of users and sites plus the number of users
 * reached.
 */
using SecondOpinion.DataModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace SecondOpinion.CommCenter
{
  /// <summary>
  /// Provides the server-side source of truth for peer-review assignment selection.
  /// </summary>
  public static class PeerReviewAssignmentSelectionService
  {
    /// <summary>
    /// Caps the length of each ID array on its own, so up to this many user IDs and this many site
    /// IDs may be submitted.
    /// </summary>
    private const int MaximumSelectedIDs = 10000;

    /// <summary>
    /// Loads the logged-in user together with the user's sites.
    /// </summary>
    public static User GetCurrentUser(UnitOfWorkScope unitOfWork)
    {
      var context = HttpContext.Current;
      if (context == null || context.Session == null)
        return null;

      int userID;
      // A missing session value converts to an empty string, so TryParse fails and the method
      // returns null, as it does for zero or negative IDs.
      if (!int.TryParse(Convert.ToString(context.Session["UserID"]), out userID) || userID <= 0)
        return null;

      return unitOfWork.DbContext.Users
        .Include("Sites")
        .SingleOrDefault(x => x.UserID == userID);
    }

    public static bool IsEligibleUser(User user)
    {
      // A null Roles value counts as empty. Any role text containing "patientuser", in any case,
      // makes the user ineligible.
      return user != null
        && string.Equals(user.Status, "Active", StringComparison.OrdinalIgnoreCase)
        && (user.Roles ?? string.Empty).IndexOf("patientuser", StringComparison.OrdinalIgnoreCase) < 0;
    }

    public static PeerReviewAssignmentCatalog LoadCatalog(UnitOfWorkScope unitOfWork, User currentUser)
    {
      if (!IsEligibleUser(currentUser))
        throw new UnauthorizedAccessException("An active staff account is required.");

      var db = unitOfWork.DbContext;

      var allowedSiteIDs = SecondOpinionBus.Instance
        .GetUserAccessibleSites(currentUser)
        .Select(x => x.SiteID)
        .Distinct()
        .ToList();

      var catalog = new PeerReviewAssignmentCatalog
      {
        CurrentUserID = currentUser.UserID,
        Sites = new List<PeerReviewAssignmentSite>(),
        Users = new List<PeerReviewAssignmentUser>()
      };

      // With no reachable sites, the caller gets a catalog with empty lists instead of an
      // exception.
      if (allowedSiteIDs.Count == 0)
        return catalog;

      var sites = db.Sites
        .Include("ParentSite")
        .Where(x => allowedSiteIDs.Contains(x.SiteID))
        .ToList();

      var visibleSiteIDs = new HashSet<int>(sites.Select(x => x.SiteID));

      // Site membership and excluding the current user are filtered in the query. IsEligibleUser
      // runs in memory after the first ToList.
      var staffUsers = db.Users
        .Include("Sites")
        .Where(x => x.UserID != currentUser.UserID && x.Sites.Any(s => allowedSiteIDs.Contains(s.SiteID)))
        .ToList()
        .Where(IsEligibleUser)
        .ToList();

      foreach (var user in staffUsers)
      {
        catalog.Users.Add(new PeerReviewAssignmentUser
        {
          UserID = user.UserID,
          Name = GetDisplayName(user),
          SiteIDs = user.Sites
            .Where(s => visibleSiteIDs.Contains(s.SiteID))
            .Select(s => s.SiteID)
            .Distinct()
            .OrderBy(x => x)
            .ToArray()
        });
      }

      catalog.Users = catalog.Users
        .OrderBy(x => x.Name)
        .ThenBy(x => x.UserID)
        .ToList();

      var sitesByID = sites.ToDictionary(x => x.SiteID);
      // Each visible site starts at zero. A user adds one to each of their distinct visible sites.
      var userCounts = sites.ToDictionary(x => x.SiteID, x => 0);

      foreach (var user in catalog.Users)
      {
        foreach (var siteID in user.SiteIDs)
          userCounts[siteID] += 1;
      }

      foreach (var site in sites)
      {
        var path = BuildSitePath(site, sitesByID);
        catalog.Sites.Add(new PeerReviewAssignmentSite
        {
          SiteID = site.SiteID,
          ParentSiteID = site.ParentSite != null && visibleSiteIDs.Contains(site.ParentSite.SiteID)
            ? (int?)site.ParentSite.SiteID
            : null,
          Name = site.Name ?? string.Empty,
          Path = path,
          Label = path,
          UserCount = userCounts[site.SiteID]
        });
      }

      // Paths are grouped ignoring case. For example, sites 4 and 9 with path "East > Clinic" get
      // the labels "East > Clinic (Site 4)" and "East > Clinic (Site 9)".
      foreach (var duplicateGroup in catalog.Sites.GroupBy(x => x.Path, StringComparer.OrdinalIgnoreCase))
      {
        if (duplicateGroup.Count() <= 1)
          continue;

        foreach (var duplicate in duplicateGroup)
        {
          duplicate.Label = duplicate.Label + " (Site " + duplicate.SiteID + ")";
        }
      }

      catalog.Sites = catalog.Sites
        .OrderBy(x => x.Label)
        .ThenBy(x => x.SiteID)
        .ToList();

      return catalog;
    }

    public static PeerReviewAssignmentSelection ValidateSelection(
      UnitOfWorkScope unitOfWork,
      User currentUser,
      int[] userIDs,
      int[] siteIDs)
    {
      return ValidateSelection(unitOfWork, currentUser, userIDs, siteIDs, false);
    }

    public static PeerReviewAssignmentSelection ValidateSelection(
      UnitOfWorkScope unitOfWork,
      User currentUser,
      int[] userIDs,
      int[] siteIDs,
      bool allowEmptySelection)
    {
      ValidateInputIDs(userIDs);
      ValidateInputIDs(siteIDs);

      var catalog = LoadCatalog(unitOfWork, currentUser);
      // Null arrays act as empty, and repeated IDs collapse to one.
      var selectedUsers = new HashSet<int>(userIDs ?? new int[0]);
      var selectedSites = new HashSet<int>(siteIDs ?? new int[0]);
      var users = catalog.Users.ToDictionary(x => x.UserID);
      var sites = catalog.Sites.ToDictionary(x => x.SiteID);

      // A stale picker must fail closed rather than silently assigning a different set.
      if (selectedUsers.Any(x => !users.ContainsKey(x)) || selectedSites.Any(x => !sites.ContainsKey(x)))
        throw new ArgumentException("One or more selected users or sites are no longer eligible or accessible. Reopen the picker and select again.");

      // A site can be accessible yet be refused here because no other eligible user belongs to it.
      if (selectedSites.Any(x => sites[x].UserCount == 0))
        throw new ArgumentException("A selected site has no other eligible users. Reopen the picker and select again.");

      // Users already covered by a selected site are dropped from the individual
      // selection so that they are not counted twice.
      selectedUsers.RemoveWhere(id => users[id].SiteIDs.Any(selectedSites.Contains));

      // Each catalog user is counted at most once. For example, user 7 at sites 2 and 3, with
      // sites 2 and 3 and user 7 selected, is removed from the individual set above and counted
      // once.
      int eligibleUserCount = catalog.Users.Count(x => selectedUsers.Contains(x.UserID) || x.SiteIDs.Any(selectedSites.Contains));

      // Passing true lets a selection that reaches nobody through, such as two null arrays.
      if (eligibleUserCount == 0 && !allowEmptySelection)
        throw new ArgumentException("Select at least one site with eligible users or one individual user.");

      return new PeerReviewAssignmentSelection
      {
        UserIDs = selectedUsers.OrderBy(x => x).ToArray(),
        SiteIDs = selectedSites.OrderBy(x => x).ToArray(),
        EligibleUserCount = eligibleUserCount
      };
    }

    private static void ValidateInputIDs(int[] ids)
    {
      // A null array passes. Any ID of zero or below, or more than the cap, rejects the whole
      // call.
      if (ids != null && (ids.Length > MaximumSelectedIDs || ids.Any(x => x <= 0)))
        throw new ArgumentException("The selection contains invalid IDs or is too large.");
    }

    private static string GetDisplayName(User user)
    {
      var name = ((user.FirstName ?? "") + " " + (user.LastName ?? "")).Trim();
      // FirstName null and LastName "Lee" gives "Lee". If both are blank, user 42 shows as "User
      // 42".
      return !string.IsNullOrWhiteSpace(name) ? name : "User " + user.UserID;
    }

    private static string BuildSitePath(Site site, Dictionary<int, Site> sitesByID)
    {
      var names = new List<string>();
      var seen = new HashSet<int>();

      // Climbs parent links only through sites in sitesByID, so the path starts at the highest
      // visible ancestor. Revisiting a site means a cycle, and it throws instead of looping
      // forever.
      while (site != null)
      {
        if (!seen.Add(site.SiteID))
          throw new InvalidOperationException("A cycle was found in the accessible site hierarchy.");

        names.Add(site.Name ?? string.Empty);
        var parentID = site.ParentSite != null ? (int?)site.ParentSite.SiteID : null;
        site = parentID.HasValue && sitesByID.ContainsKey(parentID.Value) ? sitesByID[parentID.Value] : null;
      }

      // Names were collected from child to root. Reversing gives, for example, "Region > Hospital
      // > Clinic".
      names.Reverse();
      return string.Join(" > ", names.ToArray());
    }
  }

  public sealed class PeerReviewAssignmentCatalog
  {
    public int CurrentUserID { get; set; }
    public List<PeerReviewAssignmentSite> Sites { get; set; }
    public List<PeerReviewAssignmentUser> Users { get; set; }
  }

  /// <summary>
  /// UserCount counts catalog users at this site, which never includes the current user. Label
  /// equals Path unless another site shares the same path.
  /// </summary>
  public sealed class PeerReviewAssignmentSite
  {
    public int SiteID { get; set; }
    public int? ParentSiteID { get; set; }
    public string Name { get; set; }
    public string Path { get; set; }
    public string Label { get; set; }
    public int UserCount { get; set; }
  }

  public sealed class PeerReviewAssignmentUser
  {
    public int UserID { get; set; }
    public string Name { get; set; }
    public int[] SiteIDs { get; set; }
  }

  /// <summary>
  /// UserIDs leaves out users already reached through a selected site. Both arrays are sorted
  /// ascending.
  /// </summary>
  public sealed class PeerReviewAssignmentSelection
  {
    public int[] UserIDs { get; set; }
    public int[] SiteIDs { get; set; }
    public int EligibleUserCount { get; set; }
  }
}
