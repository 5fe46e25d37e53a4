/*
 * Pushes communication-center updates to users through SignalR, where each connection joins a
 * per-user group named from the session's user ID and every notification is sent to such groups.
 * Bulletin-board changes are broadcast from static code to each other user who can access the
 * template, along with that user's unread count. Chat messages are relayed when a client invokes
 * the hub: it loads the thread's newest stored message and sends it to every resolved recipient
 * except the sender. Recipients come from active thread recipient rows that name either a user or
 * a site, and site rows can also cover descendant sites through the ParentSite hierarchy. Each
 * entry point opens one UnitOfWorkScope and passes it to the helpers, so all queries for a
 * notification share it.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;

namespace SecondOpinion.SignalRHubs
{
    [HubName("CommCenterHub")]
    public class CommCenterHub : Hub
    {
        /// <summary>
        /// Values of ChatThreadRecipient.RecipientType: 1 means RecipientID is a user ID, 2 means
        /// it is a site ID.
        /// </summary>
        private const int RecipientTypeUser = 1;
        private const int RecipientTypeSite = 2;

        /// <summary>
        /// The group comes from the session's UserID, and the argument is overwritten with it; with
        /// no readable session user the call returns without joining. Wait() blocks until the add
        /// completes, so the connection is a member when the method returns.
        /// </summary>
        [HubMethodName("registerCommCenterUser")]
        public void RegisterCommCenterUser(int userID)
        {
            int currentUserID = TryGetCurrentUserIDFromSession();
            if (currentUserID <= 0)
                return;

            userID = currentUserID;

            Groups.Add(Context.ConnectionId, GetUserGroupName(userID)).Wait();
        }

        /// <summary>
        /// Static, so it sends through the hub context from GlobalHost instead of a hub instance.
        /// Non-positive IDs, a template that is not one of the four bulletin types, or no eligible
        /// recipient all end the call without sending anything.
        /// </summary>
        public static void NotifyBulletinBoardChanged(int templateID, int changedByUserID, bool isUpdate)
        {
            if (templateID <= 0 || changedByUserID <= 0)
                return;

            using (var unitOfWork = new UnitOfWorkScope())
            {
                var template = unitOfWork.DbContext.Templates
                    .FirstOrDefault(x =>
                        x.TemplateID == templateID &&
                        (
                            x.Type == "BBInformation" ||
                            x.Type == "BBEvent" ||
                            x.Type == "BBAnnouncement" ||
                            x.Type == "BBTraining"
                        ));

                if (template == null)
                    return;

                // Every user except the one who made the change is loaded with Sites, because the
                // access check runs in memory once per user.
                var users = unitOfWork.DbContext.Users
                    .Include(x => x.Sites)
                    .Where(x => x.UserID != changedByUserID)
                    .ToList();

                var recipients = users
                    .Where(x => SecondOpinionBus.Instance.UserHasAccessToTemplate(x, template))
                    .ToList();

                if (recipients.Count == 0)
                    return;

                var hubContext = GlobalHost.ConnectionManager.GetHubContext<CommCenterHub>();

                foreach (var user in recipients)
                {
                    // Counted separately for each recipient, since what is unread depends on that
                    // user's access and read rows.
                    int unreadCount = GetBulletinBoardUnreadCountForUser(unitOfWork, user);

                    // isUpdate true sends the label "Updated", false sends "Created".
                    hubContext.Clients.Group(GetUserGroupName(user.UserID))
                        .bulletinBoardChanged(
                            template.TemplateID,
                            template.Name,
                            template.Type,
                            isUpdate,
                            isUpdate ? "Updated" : "Created",
                            unreadCount);
                }
            }
        }

        /// <summary>
        /// Counts bulletin templates the user can access and has no IsRead row for. The first
        /// ToList moves evaluation into memory so the access check runs as ordinary code. Example:
        /// accessible IDs {5, 7, 9} with a read row for 7 gives 2. A null scope or user, or no
        /// accessible template, gives 0.
        /// </summary>
        private static int GetBulletinBoardUnreadCountForUser(UnitOfWorkScope unitOfWork, User user)
        {
            if (unitOfWork == null || user == null)
                return 0;

            var templates = unitOfWork.DbContext.Templates
                .Where(x =>
                    x.Type == "BBInformation" ||
                    x.Type == "BBEvent" ||
                    x.Type == "BBAnnouncement" ||
                    x.Type == "BBTraining")
                .ToList()
                .Where(x => SecondOpinionBus.Instance.UserHasAccessToTemplate(user, x))
                .ToList();

            if (templates.Count == 0)
                return 0;

            var accessibleTemplateIds = templates
                .Select(x => x.TemplateID)
                .ToList();

            // Only rows with IsRead set count; Distinct collapses several rows for the same
            // template.
            var readTemplateIds = unitOfWork.DbContext.BulletinBoardUserReads
                .Where(x => x.IsRead && x.UserId == user.UserID && accessibleTemplateIds.Contains(x.TemplateId))
                .Select(x => x.TemplateId)
                .Distinct()
                .ToList();

            return accessibleTemplateIds.Count(templateID => !readTemplateIds.Contains(templateID));
        }

        /// <summary>
        /// Ignores message content from the caller and sends the thread's newest stored message,
        /// with ties on CreatedDt broken by the higher ChatMessageID. A thread with no messages
        /// sends nothing.
        /// </summary>
        [HubMethodName("chatMessageSent")]
        public void ChatMessageSent(int threadID)
        {
            if (threadID <= 0)
                return;

            using (var unitOfWork = new UnitOfWorkScope())
            {
                var lastMessage = unitOfWork.DbContext.ChatMessages
                    .Where(x => x.ChatThreadID == threadID)
                    .OrderByDescending(x => x.CreatedDt)
                    .ThenByDescending(x => x.ChatMessageID)
                    .FirstOrDefault();

                if (lastMessage == null)
                    return;

                int currentUserID = TryGetCurrentUserIDFromSession();
                // The thread access check runs only when a session user is found.
                if (currentUserID > 0 && !UserHasAccessToThread(unitOfWork, currentUserID, threadID))
                    return;

                var recipientUserIDs = GetRecipientUserIDs(unitOfWork, threadID);

                // The sender is skipped. Title and subtitle are built per recipient because both
                // leave that recipient out.
                foreach (int recipientUserID in recipientUserIDs.Where(x => x != lastMessage.SenderUserID))
                {
                    // The timestamp goes out twice: as a "MM/dd/yyyy h:mm tt" display string and
                    // as an ISO string ending in Z.
                    Clients.Group(GetUserGroupName(recipientUserID))
                        .chatMessageReceived(
                            threadID,
                            threadID,
                            lastMessage.ChatMessageID,
                            lastMessage.SenderUserID,
                            lastMessage.MessageText,
                            lastMessage.MessageText,
                            lastMessage.CreatedDt.ToString("MM/dd/yyyy h:mm tt"),
                            ToUtcIsoString(lastMessage.CreatedDt),
                            BuildThreadTitle(unitOfWork, threadID, recipientUserID),
                            BuildThreadSubtitle(unitOfWork, threadID, recipientUserID));
                }
            }
        }

        /// <summary>
        /// Goes to every connection except the caller's.
        /// </summary>
        [HubMethodName("doSomethingCool")]
        public void DoSomethingCool()
        {
            Clients.Others.doSomethingCool();
        }

        /// <summary>
        /// A non-blank stored title wins. Otherwise the title joins site paths and user names,
        /// sorted alphabetically, with ", "; the viewer is left out of the user names. A missing
        /// thread, or no names at all, gives "Chat".
        /// </summary>
        private static string BuildThreadTitle(UnitOfWorkScope unitOfWork, int threadID, int currentUserID)
        {
            var thread = unitOfWork.DbContext.ChatThreads
                .Where(x => x.ChatThreadID == threadID)
                .FirstOrDefault();

            if (thread == null)
                return "Chat";

            if (!String.IsNullOrWhiteSpace(thread.Title))
                return thread.Title;

            var recipients = unitOfWork.DbContext.ChatThreadRecipients
                .Where(x => x.ChatThreadID == threadID && x.IsActive)
                .ToList();

            var names = new List<string>();

            // Every site recipient is named whatever its IncludeChildSites flag; IDs with no
            // matching site are dropped.
            var siteIDs = recipients
                .Where(x => x.RecipientType == RecipientTypeSite)
                .Select(x => x.RecipientID)
                .Distinct()
                .ToList();

            if (siteIDs.Count > 0)
            {
                var allSites = unitOfWork.DbContext.Sites
                    .Include(x => x.ParentSite)
                    .ToList();

                foreach (int siteID in siteIDs)
                {
                    var site = allSites.FirstOrDefault(x => x.SiteID == siteID);
                    if (site != null)
                        names.Add(BuildSiteDisplayName(allSites, site));
                }
            }

            var userIDs = recipients
                .Where(x => x.RecipientType == RecipientTypeUser && x.RecipientID != currentUserID)
                .Select(x => x.RecipientID)
                .Distinct()
                .ToList();

            if (userIDs.Count > 0)
            {
                var users = unitOfWork.DbContext.Users
                    .Where(x => userIDs.Contains(x.UserID))
                    .ToList();

                foreach (var user in users)
                    names.Add(GetUserDisplayName(user));
            }

            if (names.Count == 0)
                return "Chat";

            return string.Join(", ", names.OrderBy(x => x).ToArray());
        }

        /// <summary>
        /// Counts resolved users other than the viewer: four users including the viewer give "3
        /// users", one other gives "1 user", none gives "0 users".
        /// </summary>
        private static string BuildThreadSubtitle(UnitOfWorkScope unitOfWork, int threadID, int currentUserID)
        {
            var recipientUserIDs = GetRecipientUserIDs(unitOfWork, threadID)
                .Where(x => x != currentUserID)
                .Distinct()
                .ToList();

            var memberCount = recipientUserIDs.Count;

            return memberCount + " user" + (memberCount == 1 ? "" : "s");
        }

        /// <summary>
        /// Walks from the site toward the root, inserting each name at the front, so a clinic under
        /// a district under a region yields "Region &gt; District &gt; Clinic". Each parent is
        /// looked up by ID in allSites, and the walk stops when a parent is not found there.
        /// </summary>
        private static string BuildSiteDisplayName(List<Site> allSites, Site site)
        {
            if (site == null)
                return "";

            var parts = new List<string>();
            Site current = site;

            while (current != null)
            {
                parts.Insert(0, current.Name);

                if (current.ParentSite == null)
                    break;

                int parentSiteID = current.ParentSite.SiteID;
                current = allSites.FirstOrDefault(x => x.SiteID == parentSiteID);
            }

            return string.Join(" > ", parts.ToArray());
        }

        private static string GetUserDisplayName(User user)
        {
            if (user == null)
                return "";

            // Blank first and last names trim to empty, which falls back to a name such as "User
            // 42".
            string name = string.Format("{0} {1}", user.FirstName, user.LastName).Trim();

            if (String.IsNullOrWhiteSpace(name))
                name = "User " + user.UserID;

            return name;
        }

        /// <summary>
        /// SpecifyKind only relabels the value and does not convert it, so a stored 14:05:09.123 is
        /// written as T14:05:09.123Z whatever its original kind.
        /// </summary>
        private static string ToUtcIsoString(DateTime dt)
        {
            return DateTime.SpecifyKind(dt, DateTimeKind.Utc).ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
        }

        /// <summary>
        /// User 42 maps to "CommCenterUser_42"; registration and every send must build the name the
        /// same way.
        /// </summary>
        private static string GetUserGroupName(int userID)
        {
            return "CommCenterUser_" + userID;
        }

        /// <summary>
        /// Returns -1 when there is no HTTP context, session or UserID entry, or when conversion
        /// throws; callers treat any value of 0 or less as no user.
        /// </summary>
        private static int TryGetCurrentUserIDFromSession()
        {
            try
            {
                if (HttpContext.Current != null &&
                    HttpContext.Current.Session != null &&
                    HttpContext.Current.Session["UserID"] != null)
                {
                    return Convert.ToInt32(HttpContext.Current.Session["UserID"]);
                }
            }
            catch
            {
            }

            return -1;
        }

        /// <summary>
        /// A user-type row matches only this user. A site row without IncludeChildSites matches
        /// only the user's own sites. A site row with IncludeChildSites also matches any ancestor
        /// of those sites, so a thread sent to a region with child sites reaches users of a clinic
        /// below it. An unknown user gets false.
        /// </summary>
        private static bool UserHasAccessToThread(UnitOfWorkScope unitOfWork, int userID, int threadID)
        {
            var user = unitOfWork.DbContext.Users
                .Include(x => x.Sites)
                .Where(x => x.UserID == userID)
                .FirstOrDefault();

            if (user == null)
                return false;

            var userSiteIDs = user.Sites
                .Select(x => x.SiteID)
                .Distinct()
                .ToList();

            var userSiteAndAncestorIDs = new HashSet<int>(userSiteIDs);

            var allSites = unitOfWork.DbContext.Sites
                .Include(x => x.ParentSite)
                .ToList();

            foreach (int siteID in userSiteIDs)
            {
                int? parentSiteID = GetParentSiteID(allSites, siteID);
                while (parentSiteID.HasValue)
                {
                    userSiteAndAncestorIDs.Add(parentSiteID.Value);
                    parentSiteID = GetParentSiteID(allSites, parentSiteID.Value);
                }
            }

            var userSiteAndAncestorIDList = userSiteAndAncestorIDs.ToList();

            return unitOfWork.DbContext.ChatThreadRecipients
                .Any(x => x.ChatThreadID == threadID &&
                          x.IsActive &&
                          (
                              (x.RecipientType == RecipientTypeUser && x.RecipientID == userID) ||
                              (x.RecipientType == RecipientTypeSite && !x.IncludeChildSites && userSiteIDs.Contains(x.RecipientID)) ||
                              (x.RecipientType == RecipientTypeSite && x.IncludeChildSites && userSiteAndAncestorIDList.Contains(x.RecipientID))
                          ));
        }

        /// <summary>
        /// Gathers the IDs of direct users, members of every site recipient, and members of
        /// descendants of site recipients that include child sites; the HashSet removes overlaps
        /// between these sources.
        /// </summary>
        private static List<int> GetRecipientUserIDs(UnitOfWorkScope unitOfWork, int threadID)
        {
            var recipients = unitOfWork.DbContext.ChatThreadRecipients
                .Where(x => x.ChatThreadID == threadID && x.IsActive)
                .ToList();

            var result = new HashSet<int>();

            var directUserIDs = recipients
                .Where(x => x.RecipientType == RecipientTypeUser)
                .Select(x => x.RecipientID)
                .Distinct()
                .ToList();

            foreach (int userID in directUserIDs)
                result.Add(userID);

            // Not filtered on IncludeChildSites, so a site with that flag set still contributes
            // its own members here.
            var exactSiteIDs = recipients
                .Where(x => x.RecipientType == RecipientTypeSite)
                .Select(x => x.RecipientID)
                .Distinct()
                .ToList();

            if (exactSiteIDs.Count > 0)
            {
                var exactSiteUsers = unitOfWork.DbContext.Users
                    .Where(x => x.Sites.Any(s => exactSiteIDs.Contains(s.SiteID)))
                    .Select(x => x.UserID)
                    .Distinct()
                    .ToList();

                foreach (int userID in exactSiteUsers)
                    result.Add(userID);
            }

            var childSiteRecipientIDs = recipients
                .Where(x => x.RecipientType == RecipientTypeSite && x.IncludeChildSites)
                .Select(x => x.RecipientID)
                .Distinct()
                .ToList();

            if (childSiteRecipientIDs.Count > 0)
            {
                var allSites = unitOfWork.DbContext.Sites
                    .Include(x => x.ParentSite)
                    .ToList();

                var descendantSiteIDs = new HashSet<int>();

                foreach (int parentSiteID in childSiteRecipientIDs)
                {
                    var descendants = GetDescendantSiteIDs(allSites, parentSiteID);
                    foreach (int childID in descendants)
                        descendantSiteIDs.Add(childID);
                }

                // Without descendant sites the second user query is skipped.
                if (descendantSiteIDs.Count > 0)
                {
                    var descendantSiteIDList = descendantSiteIDs.ToList();

                    var childSiteUsers = unitOfWork.DbContext.Users
                        .Where(x => x.Sites.Any(s => descendantSiteIDList.Contains(s.SiteID)))
                        .Select(x => x.UserID)
                        .Distinct()
                        .ToList();

                    foreach (int userID in childSiteUsers)
                        result.Add(userID);
                }
            }

            return result.ToList();
        }

        /// <summary>
        /// Depth first: each child is added before its own descendants, and the starting site
        /// itself is not included; a site with no children yields an empty list.
        /// </summary>
        private static List<int> GetDescendantSiteIDs(List<Site> allSites, int parentSiteID)
        {
            var result = new List<int>();

            var children = allSites
                .Where(x => x.ParentSite != null && x.ParentSite.SiteID == parentSiteID)
                .ToList();

            foreach (var child in children)
            {
                result.Add(child.SiteID);

                var grandChildren = GetDescendantSiteIDs(allSites, child.SiteID);
                foreach (int childID in grandChildren)
                    result.Add(childID);
            }

            return result;
        }

        /// <summary>
        /// Null when the site is not in the list or has no parent, which ends the ancestor loop in
        /// UserHasAccessToThread.
        /// </summary>
        private static int? GetParentSiteID(List<Site> allSites, int siteID)
        {
            var site = allSites.FirstOrDefault(x => x.SiteID == siteID);

            if (site == null || site.ParentSite == null)
                return null;

            return site.ParentSite.SiteID;
        }
    }
}
