/*
 * Backs a peer review assignment picker: the page load checks the caller and an optional review
 * ID, then issues a per-session request token, and static JSON web methods later echo that token
 * to load a catalog, validate a selection or save assignments. Every web method re-reads the
 * current user inside its own UnitOfWorkScope and checks the session token before doing anything
 * else. Saving reconciles the chosen users and sites against all stored assignment rows for the
 * review, reactivating or deactivating rows rather than deleting them. It commits only when
 * something changed, and then raises a SignalR change notice and queues email for newly assigned
 * users.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;

namespace SecondOpinion.CommCenter
{
    /// <summary>
    /// Page state is exposed through protected read-only properties, so only Page_Load sets them
    /// and the markup can read them.
    /// </summary>
    public class PeerReviewAssignmentsPage : SOBasePage
    {
        /// <summary>
        /// Session key under which the request token is kept; Page_Load writes it and IsValidToken
        /// reads it, so both must use this same constant.
        /// </summary>
        private const string TokenSessionKey = "PeerReviewAssignmentPicker.RequestToken";

        /// <summary>
        /// True only when Page_Load reached its end without setting PageError; any early return or
        /// exception leaves it false.
        /// </summary>
        protected bool IsAvailable { get; private set; }
        protected bool IsManageMode { get; private set; }
        /// <summary>
        /// Meaningful only in manage mode; stays false when the review row is missing.
        /// </summary>
        protected bool ManagedPeerReviewIsReady { get; private set; }
        protected int ManagedPeerReviewID { get; private set; }
        protected string PageError { get; private set; }
        protected string RequestToken { get; private set; }

        /// <summary>
        /// The cache and frame headers and the authentication check run before the try block, so
        /// their failures are not turned into PageError.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            PreventCaching();
            Response.AddHeader("X-Frame-Options", "SAMEORIGIN");
            Security.VerifyUserIsAuthenticated();

            try
            {
                // A missing or blank peerReviewID is allowed and leaves the ID at 0, which later
                // selects picker mode instead of manage mode; "abc", "0" or "-5" are rejected.
                string peerReviewIDText = Request.QueryString["peerReviewID"];
                int peerReviewID = 0;
                if (!string.IsNullOrWhiteSpace(peerReviewIDText)
                    && (!int.TryParse(peerReviewIDText, out peerReviewID) || peerReviewID <= 0))
                {
                    PageError = "A valid peer review was not specified.";
                    return;
                }

                using (var unitOfWork = new UnitOfWorkScope())
                {
                    User currentUser = PeerReviewAssignmentSelectionService.GetCurrentUser(unitOfWork);
                    if (!PeerReviewAssignmentSelectionService.IsEligibleUser(currentUser))
                    {
                        PageError = "An active, non-patient account is required. Please sign in again if your session has expired.";
                        return;
                    }

                    // Permission is checked only for a positive ID, because ID 0 means no specific
                    // review is being managed.
                    if (peerReviewID > 0
                        && !PeerReviewAccessPolicy.CanManageReview(unitOfWork, currentUser, peerReviewID))
                    {
                        PageError = "You do not have permission to manage assignments for this peer review.";
                        return;
                    }

                    IsManageMode = peerReviewID > 0;
                    ManagedPeerReviewID = peerReviewID;
                    if (IsManageMode)
                    {
                        PeerReview peerReview = unitOfWork.DbContext.PeerReviews
                            .SingleOrDefault(x => x.PeerReviewID == peerReviewID);
                        ManagedPeerReviewIsReady = peerReview != null && peerReview.IsReady;
                    }
                    // The token is bound to the user by a "UserID:" prefix, e.g. "42:" followed by
                    // a 32-character hex GUID for user 42.
                    string tokenPrefix = currentUser.UserID + ":";
                    RequestToken = Session[TokenSessionKey] as string;
                    // An existing token is reused only when it belongs to the current user, so
                    // reloading the page keeps the same token but a different sign-in on the same
                    // session gets a new one.
                    if (string.IsNullOrEmpty(RequestToken)
                        || !RequestToken.StartsWith(tokenPrefix, StringComparison.Ordinal))
                    {
                        RequestToken = tokenPrefix + Guid.NewGuid().ToString("N");
                        Session[TokenSessionKey] = RequestToken;
                    }

                    IsAvailable = true;
                }
            }
            catch (Exception)
            {
                // Any failure, including database errors, becomes one generic message, and
                // IsAvailable stays false.
                PageError = "Unable to load the assignment picker. Please close it and try again.";
            }
        }

        /// <summary>
        /// Returns the catalog of users and sites the caller may choose from and, when managing a
        /// review, the selection that is currently stored for it.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [System.Web.Script.Services.ScriptMethod(
            ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public static PeerReviewAssignmentPickerResponse GetAssignmentCatalog(
            string requestToken,
            int peerReviewID)
        {
            PreventCaching();
            try
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    User currentUser = PeerReviewAssignmentSelectionService.GetCurrentUser(unitOfWork);
                    if (!PeerReviewAssignmentSelectionService.IsEligibleUser(currentUser)
                        || !IsValidToken(requestToken, currentUser.UserID))
                    {
                        return PeerReviewAssignmentPickerResponse.Fail(
                            "Your session has expired or the request is invalid. "
                            + "Close the picker, sign in if needed, and reopen it.");
                    }

                    // A negative ID is rejected outright, 0 means catalog only, and a positive ID
                    // additionally requires manage permission.
                    if (peerReviewID < 0
                        || (peerReviewID > 0
                            && !PeerReviewAccessPolicy.CanManageReview(
                                unitOfWork, currentUser, peerReviewID)))
                    {
                        return PeerReviewAssignmentPickerResponse.Fail(
                            "You do not have permission to manage assignments for this peer review.");
                    }

                    var catalog = PeerReviewAssignmentSelectionService.LoadCatalog(
                        unitOfWork, currentUser);
                    return new PeerReviewAssignmentPickerResponse
                    {
                        Success = true,
                        Catalog = catalog,
                        Selection = peerReviewID > 0
                            ? GetCurrentSelection(unitOfWork, currentUser, peerReviewID, catalog)
                            : null
                    };
                }
            }
            catch (Exception)
            {
                return PeerReviewAssignmentPickerResponse.Fail(
                    "Unable to load the assignment picker. Please close it and try again.");
            }
        }

        /// <summary>
        /// Checks a proposed selection without saving anything; errors from validation come back as
        /// a failed response rather than an exception.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [System.Web.Script.Services.ScriptMethod(
            ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public static PeerReviewAssignmentPickerResponse ValidateSelection(
            string requestToken,
            int[] userIDs,
            int[] siteIDs)
        {
            return Execute(requestToken, userIDs, siteIDs, true);
        }

        [WebMethod(EnableSession = true)]
        [System.Web.Script.Services.ScriptMethod(
            ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public static PeerReviewAssignmentPickerResponse SaveAssignments(
            string requestToken,
            int peerReviewID,
            int[] userIDs,
            int[] siteIDs)
        {
            // The ID check comes before the try block and before any database work; ID 0 is not
            // valid here, unlike in GetAssignmentCatalog.
            PreventCaching();
            if (peerReviewID <= 0)
            {
                return PeerReviewAssignmentPickerResponse.Fail("A valid peer review is required.");
            }

            try
            {
                // These values are captured inside the unit of work so the notifications after it
                // is disposed can still use them.
                int currentUserID = 0;
                long previousActivityID = 0;
                var previousAssigned = new List<int>();
                var newlyAssigned = new List<int>();
                PeerReviewAssignmentSelection selection;
                bool changed;
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    User currentUser = PeerReviewAssignmentSelectionService.GetCurrentUser(unitOfWork);
                    if (!PeerReviewAssignmentSelectionService.IsEligibleUser(currentUser)
                        || !IsValidToken(requestToken, currentUser.UserID))
                    {
                        return PeerReviewAssignmentPickerResponse.Fail(
                            "Your session has expired or the request is invalid. "
                            + "Close the picker, sign in if needed, and reopen it.");
                    }

                    if (!PeerReviewAccessPolicy.CanManageReview(
                        unitOfWork, currentUser, peerReviewID))
                    {
                        return PeerReviewAssignmentPickerResponse.Fail(
                            "You do not have permission to manage assignments for this peer review.");
                    }

                    PeerReview peerReview = unitOfWork.DbContext.PeerReviews
                        .SingleOrDefault(x => x.PeerReviewID == peerReviewID);
                    // A review without LastActivityID counts as not found, because that ID is
                    // needed later for the email queue.
                    if (peerReview == null || !peerReview.LastActivityID.HasValue)
                    {
                        return PeerReviewAssignmentPickerResponse.Fail("The peer review could not be found.");
                    }

                    // The audience is read before any change so that only users who gain access
                    // through this save are notified later.
                    previousAssigned = PeerReviewEmailNotifier.GetAssignmentAudienceUserIDs(
                        unitOfWork, peerReviewID);
                    currentUserID = currentUser.UserID;
                    previousActivityID = peerReview.LastActivityID.Value;
                    selection = PeerReviewAssignmentSelectionService.ValidateSelection(
                        unitOfWork, currentUser, userIDs, siteIDs, true);
                    // For a Ready review the original author is forced into the selection, and the
                    // save fails if that author can no longer be kept.
                    if (peerReview.IsReady)
                    {
                        EnsureReadyOriginalAuthorInSelection(unitOfWork, peerReview, selection);
                    }
                    changed = ApplyAssignments(unitOfWork, peerReviewID,
                        currentUser.UserID, selection);
                    // SaveChanges runs only when ApplyAssignments reports a difference; an
                    // identical selection writes nothing and sends no notifications.
                    if (changed)
                    {
                        unitOfWork.DbContext.SaveChanges();
                        // Newly assigned users are the audience after the commit minus the
                        // audience before it, e.g. before {3,5} and after {3,5,8} gives [8].
                        var previousAssignedSet = new HashSet<int>(previousAssigned);
                        newlyAssigned = PeerReviewEmailNotifier.GetAssignmentAudienceUserIDs(
                            unitOfWork, peerReviewID).Where(x => !previousAssignedSet.Contains(x)).ToList();
                    }
                }

                // Notifications run after the unit of work is disposed, so they follow a completed
                // save and are not part of its transaction.
                if (changed)
                {
                    PeerReviewSignalRNotifier.NotifyActivityChanged();
                    // The activity ID passed here was read before the save, from the review's
                    // LastActivityID.
                    QueueNewAssignmentNotifications(peerReviewID, previousActivityID,
                        currentUserID, newlyAssigned);
                }

                return new PeerReviewAssignmentPickerResponse
                {
                    Success = true,
                    Message = changed
                        ? "The Peer Review assignments were updated."
                        : "The Peer Review assignments were already up to date.",
                    Selection = selection
                };
            }
            catch (ArgumentException exception)
            {
                return PeerReviewAssignmentPickerResponse.Fail(exception.Message);
            }
            catch (Exception)
            {
                return PeerReviewAssignmentPickerResponse.Fail(
                    "The Peer Review assignments could not be saved. Please try again.");
            }
        }

        /// <summary>
        /// Shared body for the token-checked web methods: with validate true it returns a validated
        /// selection, otherwise the caller's catalog.
        /// </summary>
        private static PeerReviewAssignmentPickerResponse Execute(
            string requestToken,
            int[] userIDs,
            int[] siteIDs,
            bool validate)
        {
            PreventCaching();
            try
            {
                using (var unitOfWork = new UnitOfWorkScope())
                {
                    User currentUser = PeerReviewAssignmentSelectionService.GetCurrentUser(unitOfWork);
                    if (!PeerReviewAssignmentSelectionService.IsEligibleUser(currentUser)
                        || !IsValidToken(requestToken, currentUser.UserID))
                    {
                        return PeerReviewAssignmentPickerResponse.Fail(
                            "Your session has expired or the request is invalid. "
                            + "Close the picker, sign in if needed, and reopen it.");
                    }

                    if (validate)
                    {
                        // This call leaves out the trailing true argument that SaveAssignments and
                        // GetCurrentSelection pass.
                        var selection = PeerReviewAssignmentSelectionService.ValidateSelection(
                            unitOfWork, currentUser, userIDs, siteIDs);
                        return new PeerReviewAssignmentPickerResponse
                        {
                            Success = true,
                            Selection = selection
                        };
                    }

                    var catalog = PeerReviewAssignmentSelectionService.LoadCatalog(
                        unitOfWork, currentUser);
                    return new PeerReviewAssignmentPickerResponse
                    {
                        Success = true,
                        Catalog = catalog
                    };
                }
            }
            catch (ArgumentException exception)
            {
                return PeerReviewAssignmentPickerResponse.Fail(exception.Message);
            }
            catch (Exception)
            {
                return PeerReviewAssignmentPickerResponse.Fail(
                    "Unable to process the selection. Please close the picker and try again.");
            }
        }

        /// <summary>
        /// Builds the stored selection for a review as the caller sees it: only active rows whose
        /// recipient appears in the caller's own catalog are kept, so recipients outside that
        /// catalog are left out.
        /// </summary>
        private static PeerReviewAssignmentSelection GetCurrentSelection(
            UnitOfWorkScope unitOfWork,
            User currentUser,
            int peerReviewID,
            PeerReviewAssignmentCatalog catalog)
        {
            List<PeerReviewAssignment> assignments = unitOfWork.DbContext.PeerReviewAssignments
                .Where(x => x.PeerReviewID == peerReviewID && x.IsActive)
                .ToList();
            var catalogUserIDs = new HashSet<int>(catalog.Users.Select(x => x.UserID));
            var catalogSiteIDs = new HashSet<int>(catalog.Sites.Select(x => x.SiteID));
            // Distinct collapses duplicate active rows for the same recipient into one ID.
            int[] userIDs = assignments
                .Where(x => x.RecipientType == PeerReviewAssignmentRecipientTypes.User
                    && catalogUserIDs.Contains(x.RecipientID))
                .Select(x => x.RecipientID).Distinct().ToArray();
            int[] siteIDs = assignments
                .Where(x => x.RecipientType == PeerReviewAssignmentRecipientTypes.Site
                    && catalogSiteIDs.Contains(x.RecipientID))
                .Select(x => x.RecipientID).Distinct().ToArray();
            // The filtered IDs are passed through the same validation as a submitted selection, so
            // the response has the same shape and counts.
            return PeerReviewAssignmentSelectionService.ValidateSelection(
                unitOfWork, currentUser, userIDs, siteIDs, true);
        }

        /// <summary>
        /// Adds the Ready review's document author to the selected users, after checking that the
        /// author exists, is eligible and can still reach the review's source site; each failure
        /// throws InvalidOperationException.
        /// </summary>
        private static void EnsureReadyOriginalAuthorInSelection(
            UnitOfWorkScope unitOfWork,
            PeerReview peerReview,
            PeerReviewAssignmentSelection selection)
        {
            if (unitOfWork == null || peerReview == null || selection == null)
            {
                throw new InvalidOperationException(
                    "The Ready review's original author could not be preserved.");
            }

            // Author is loaded eagerly so the eligibility check below has the user entity without
            // a second query.
            Document document = unitOfWork.DbContext.Documents
                .Include("Author")
                .SingleOrDefault(x => x.DocumentID == peerReview.DocumentID);
            User author = document == null ? null : document.Author;
            if (author == null || author.UserID <= 0
                || !PeerReviewAccessPolicy.IsEligibleUser(author))
            {
                throw new InvalidOperationException(
                    "The Ready review's original author does not have an eligible active account.");
            }

            bool hasSourceSiteAccess = SecondOpinionBus.Instance
                .GetUserAccessibleSites(author)
                .Any(x => x.SiteID == peerReview.SiteID);
            if (!hasSourceSiteAccess)
            {
                throw new InvalidOperationException(
                    "The Ready review's original author no longer has access to the source site.");
            }

            // The HashSet drops a duplicate if the author was already chosen, and sorting keeps
            // the output stable, e.g. UserIDs [7,3] with author 5 becomes [3,5,7].
            var userIDs = new HashSet<int>(selection.UserIDs ?? new int[0]);
            userIDs.Add(author.UserID);
            selection.UserIDs = userIDs.OrderBy(x => x).ToArray();
            // The eligible user count is raised to at least 1, since the author is now always
            // present.
            selection.EligibleUserCount = Math.Max(1, selection.EligibleUserCount);
        }

        /// <summary>
        /// Makes the stored rows match the selection and reports whether any row was added,
        /// reactivated or deactivated. Inactive rows stay in the table.
        /// </summary>
        private static bool ApplyAssignments(
            UnitOfWorkScope unitOfWork,
            int peerReviewID,
            int assignedByUserID,
            PeerReviewAssignmentSelection selection)
        {
            ISecondOpinionDbContext dbContext = unitOfWork.DbContext;
            // Inactive rows are loaded too, so a recipient who is selected again reuses their old
            // row instead of getting a new one.
            List<PeerReviewAssignment> existingAssignments = dbContext.PeerReviewAssignments
                .Where(x => x.PeerReviewID == peerReviewID)
                .OrderBy(x => x.PeerReviewAssignmentID)
                .ToList();

            var selectedUserIDs = new HashSet<int>(selection.UserIDs ?? new int[0]);
            var selectedSiteIDs = new HashSet<int>(selection.SiteIDs ?? new int[0]);
            bool changed = false;

            // ToList takes a snapshot of the active rows before the flags are changed inside the
            // loop.
            foreach (PeerReviewAssignment assignment in existingAssignments.Where(x => x.IsActive).ToList())
            {
                bool shouldRemain =
                    (assignment.RecipientType == PeerReviewAssignmentRecipientTypes.User
                        && selectedUserIDs.Contains(assignment.RecipientID))
                    || (assignment.RecipientType == PeerReviewAssignmentRecipientTypes.Site
                        && selectedSiteIDs.Contains(assignment.RecipientID));
                if (!shouldRemain)
                {
                    assignment.IsActive = false;
                    changed = true;
                }
            }

            // One timestamp is shared by every row assigned or reactivated in this save.
            DateTime assignedDateTime = DateTime.UtcNow;
            foreach (int siteID in selectedSiteIDs)
            {
                if (EnsureAssignmentIsActive(unitOfWork, existingAssignments, peerReviewID,
                    2, siteID,
                    assignedByUserID, assignedDateTime))
                {
                    changed = true;
                }
            }

            foreach (int userID in selectedUserIDs)
            {
                if (EnsureAssignmentIsActive(unitOfWork, existingAssignments, peerReviewID,
                    1, userID,
                    assignedByUserID, assignedDateTime))
                {
                    changed = true;
                }
            }

            return changed;
        }

        /// <summary>
        /// Ensures exactly one active row exists for a recipient and returns true if anything
        /// changed.
        /// </summary>
        private static bool EnsureAssignmentIsActive(
            UnitOfWorkScope unitOfWork,
            List<PeerReviewAssignment> existingAssignments,
            int peerReviewID,
            int recipientType,
            int recipientID,
            int assignedByUserID,
            DateTime assignedDateTime)
        {
            // existingAssignments may already contain rows created earlier in the same save,
            // because new rows are appended to it below.
            var matches = existingAssignments
                .Where(x => x.RecipientType == recipientType && x.RecipientID == recipientID)
                .OrderBy(x => x.PeerReviewAssignmentID)
                .ToList();
            // When active rows already exist, the oldest one (lowest ID) is kept, e.g. active rows
            // 4 and 9 keep 4 and deactivate 9, with no change to who assigned it or when.
            PeerReviewAssignment keeper = matches.FirstOrDefault(x => x.IsActive);
            bool changed = false;

            if (keeper == null)
            {
                // With no active row, the newest inactive row is reactivated, e.g. inactive rows 4
                // and 9 reactivate 9, and only when there is no row at all is a new one inserted.
                keeper = matches.OrderByDescending(x => x.PeerReviewAssignmentID).FirstOrDefault();
                if (keeper == null)
                {
                    keeper = new PeerReviewAssignment
                    {
                        PeerReviewID = peerReviewID,
                        RecipientType = recipientType,
                        RecipientID = recipientID,
                        IsActive = true,
                        AssignedByUserID = assignedByUserID,
                        AssignedDateTime = assignedDateTime
                    };
                    unitOfWork.DbContext.Add(keeper);
                    // Appending the new row keeps the shared list in step with the context.
                    existingAssignments.Add(keeper);
                }
                else
                {
                    keeper.IsActive = true;
                    keeper.AssignedByUserID = assignedByUserID;
                    keeper.AssignedDateTime = assignedDateTime;
                }
                changed = true;
            }

            // Any other active rows for the same recipient are deactivated, so duplicates left by
            // earlier data are cleaned up as a side effect.
            foreach (PeerReviewAssignment duplicate in matches
                .Where(x => x.IsActive && !ReferenceEquals(x, keeper)))
            {
                duplicate.IsActive = false;
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// A token is valid only when the session holds a token, that token starts with this user's
        /// "UserID:" prefix, and it equals the submitted value exactly; e.g. a stored "42:ab…"
        /// passes for user 42 but fails for user 43. No HttpContext or session means invalid.
        /// </summary>
        private static bool IsValidToken(string requestToken, int userID)
        {
            HttpContext context = HttpContext.Current;
            if (context == null || context.Session == null || string.IsNullOrEmpty(requestToken))
                return false;

            var value = context.Session[TokenSessionKey] as string;
            return !string.IsNullOrEmpty(value)
                && value.StartsWith(userID + ":", StringComparison.Ordinal)
                && string.Equals(value, requestToken, StringComparison.Ordinal);
        }

        /// <summary>
        /// Queues email for users who gained access through the save. It runs after the database
        /// commit, so its errors are swallowed and the save still reports success.
        /// </summary>
        private static void QueueNewAssignmentNotifications(
            int peerReviewID,
            long currentActivityID,
            int assignedByUserID,
            IEnumerable<int> newlyAssignedUserIDs)
        {
            try
            {
                PeerReviewEmailNotifier.QueueNewAssignments(
                    peerReviewID, currentActivityID, assignedByUserID, newlyAssignedUserIDs);
            }
            catch (Exception)
            {
                // A very small, possible queue-write failure must never make a valid assignment save roll back.
            }
        }

        /// <summary>
        /// Marks the response as no-cache and no-store; it does nothing when there is no current
        /// HttpContext.
        /// </summary>
        private static void PreventCaching()
        {
            if (HttpContext.Current == null) return;
            HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            HttpContext.Current.Response.Cache.SetNoStore();
        }
    }
}
