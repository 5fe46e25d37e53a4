/*
 * Sends delayed email and SMS notices about peer review events on a background task. Each public
 * Queue method checks its IDs and then starts a task. The task waits 15 seconds, takes a static
 * lock, opens its own unit of work and calls SendNotifications. SendNotifications checks that the
 * review and activity still fit, then builds an audience: users assigned directly, users at
 * assigned sites and, for most types, QA users, all passing the access policy. For each audience
 * member, SendToUserIfNeeded applies the viewed and notified state and removes addresses already
 * used in the batch. It then sends one message and records what was notified.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace SecondOpinion
{
    public static class PeerReviewEmailNotifier
    {
        /// <summary>
        /// Static lock for the send phase of every queued task in this AppDomain. Reads and writes
        /// of PeerReviewEmailState from different tasks therefore never interleave.
        /// </summary>
        private static readonly object NotificationLock = new object();

        /// <summary>
        /// Type codes that are passed through SendNotifications, SendToUserIfNeeded, BuildMessage
        /// and GetNotificationTypeName. Each code picks the audience, whether saved state applies,
        /// and the message text.
        /// </summary>
        private const int NewReviewNotification = 1;
        private const int ActivityNotification = 2;
        private const int NewAssignmentNotification = 3;
        private const int ReadyNotification = 4;
        private const int CommentNotification = 5;
        /// <summary>
        /// Wait before the background task touches the database. During this wait a user who opens
        /// the review can advance their viewed activity, and is then skipped for activity and
        /// comment notices.
        /// </summary>
        private const int NotificationDelayMilliseconds = 15000;

        /// <summary>
        /// New review notices ignore saved view and notify state. Every audience member with an
        /// address is mailed, including the user who performed the action.
        /// </summary>
        public static void QueueNewReview(
            int peerReviewID,
            long activityID,
            int performedByUserID)
        {
            QueueNotification(
                peerReviewID,
                activityID,
                performedByUserID,
                NewReviewNotification,
                null);
        }

        /// <summary>
        /// The only type that leaves out the performing user. Other readers are skipped if they
        /// have already viewed this activity, or were notified after their last view.
        /// </summary>
        public static void QueueActivity(
            int peerReviewID,
            long activityID,
            int performedByUserID)
        {
            QueueNotification(
                peerReviewID,
                activityID,
                performedByUserID,
                ActivityNotification,
                null);
        }

        /// <summary>
        /// Sent only if the review is ready when the delayed task runs. The performing user is not
        /// excluded, and saved state throttles repeats.
        /// </summary>
        public static void QueueComment(
            int peerReviewID,
            long activityID,
            int performedByUserID)
        {
            QueueNotification(
                peerReviewID,
                activityID,
                performedByUserID,
                CommentNotification,
                null);
        }

        /// <summary>
        /// Ready notices skip the check for the activity row and ignore saved state. Every audience
        /// member is mailed each time.
        /// </summary>
        public static void QueueReady(
            int peerReviewID,
            long currentActivityID,
            int performedByUserID)
        {
            QueueNotification(
                peerReviewID,
                currentActivityID,
                performedByUserID,
                ReadyNotification,
                null);
        }

        /// <summary>
        /// Only listed users who are also in the assignment audience are mailed. That audience has
        /// no QA-only users. An empty or null list sends nothing.
        /// </summary>
        public static void QueueNewAssignments(
            int peerReviewID,
            long currentActivityID,
            int assignedByUserID,
            IEnumerable<int> newlyAssignedUserIDs)
        {
            QueueNotification(
                peerReviewID,
                currentActivityID,
                assignedByUserID,
                NewAssignmentNotification,
                newlyAssignedUserIDs);
        }

        /// <summary>
        /// Returns a distinct, ascending list of audience user IDs, including QA users. The list is
        /// empty when unitOfWork is null, the ID is not positive, or the review is missing.
        /// </summary>
        public static List<int> GetEmailAudienceUserIDs(
            UnitOfWorkScope unitOfWork,
            int peerReviewID)
        {
            return LoadEmailAudienceUsers(unitOfWork, peerReviewID)
                .Select(x => x.UserID)
                .Distinct()
                .OrderBy(x => x)
                .ToList();
        }

        /// <summary>
        /// Same as GetEmailAudienceUserIDs but without QA users, which matches the audience used
        /// for new assignment notices.
        /// </summary>
        public static List<int> GetAssignmentAudienceUserIDs(
            UnitOfWorkScope unitOfWork,
            int peerReviewID)
        {
            return LoadAssignmentAudienceUsers(unitOfWork, peerReviewID)
                .Select(x => x.UserID)
                .Distinct()
                .OrderBy(x => x)
                .ToList();
        }

        private static void QueueNotification(
            int peerReviewID,
            long activityID,
            int performedByUserID,
            int notificationType,
            IEnumerable<int> targetUserIDs)
        {
            // Invalid IDs drop the request silently, and no task is started.
            if (peerReviewID <= 0 || activityID <= 0 || performedByUserID <= 0)
            {
                return;
            }

            // Targets are filtered and materialized on the caller's thread. Non-positive IDs and
            // duplicates are removed, and a lazy sequence is never enumerated on the background
            // thread.
            var targets = targetUserIDs == null
                ? new int[0]
                : targetUserIDs.Where(x => x > 0).Distinct().ToArray();

            // Resolved before the task starts. HttpContext.Current is generally not set on the
            // thread-pool thread, where this call would yield an empty URL.
            var defaultPageUrl = GetDefaultPageUrl();

            // Fire and forget: the task is not returned. Callers cannot wait for it, and failures
            // surface only through the trace log.
            Task.Factory.StartNew(
                delegate
                {
                    try
                    {
                        Thread.Sleep(NotificationDelayMilliseconds);

                        bool lockTaken = false;
                        try
                        {
                            // The lock is taken after the sleep, so several waits can overlap but
                            // the sends run one at a time. lockTaken makes sure Exit runs only if
                            // Enter succeeded.
                            Monitor.Enter(NotificationLock, ref lockTaken);

                            // A new unit of work per task, disposed once every user in the batch
                            // has been handled.
                            using (var unitOfWork = new UnitOfWorkScope(
                                UnitOfWorkScope.UnitOfWorkScopeOption.RequiresNew))
                            {
                                SendNotifications(
                                    unitOfWork,
                                    peerReviewID,
                                    activityID,
                                    performedByUserID,
                                    notificationType,
                                    targets,
                                    defaultPageUrl);
                            }
                        }
                        finally
                        {
                            if (lockTaken)
                            {
                                Monitor.Exit(NotificationLock);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the lock, database or sending is traced and
                        // swallowed. It never propagates out of the task.
                        Trace.TraceError(
                            "Peer Review email/SMS notification failed: " + ex);
                    }
                },
                CancellationToken.None,
                TaskCreationOptions.None,
                TaskScheduler.Default);
        }

        private static void SendNotifications(
            UnitOfWorkScope unitOfWork,
            int peerReviewID,
            long activityID,
            int performedByUserID,
            int notificationType,
            int[] targetUserIDs,
            string defaultPageUrl)
        {
            var dbContext = unitOfWork.DbContext;

            var peerReview = dbContext.PeerReviews
                .FirstOrDefault(x => x.PeerReviewID == peerReviewID);

            // Stops if the review is gone, has no last activity, or this activity is newer than
            // the recorded last one. With LastActivityID 40, activity 42 returns here, while 40 or
            // 38 continue.
            if (peerReview == null
                || !peerReview.LastActivityID.HasValue
                || peerReview.LastActivityID.Value < activityID)
            {
                return;
            }

            // Assignment and ready notices may carry an activity ID with no matching row. The
            // other types need an activity row that belongs to this review.
            switch (notificationType)
            {
                case NewAssignmentNotification:
                case ReadyNotification:
                    break;

                default:
                    if (!dbContext.PeerReviewActivities.Any(x =>
                        x.PeerReviewID == peerReviewID
                        && x.PeerReviewActivityID == activityID))
                    {
                        return;
                    }
                    break;
            }

            // Readiness is read after the delay, so a review that stopped being ready in the
            // meantime gets no comment notice.
            if (notificationType == CommentNotification && !peerReview.IsReady)
            {
                return;
            }

            List<User> users;

            // Assignment notices use the intersection of the target IDs and the assignment
            // audience. A targeted user who is not in that audience is dropped.
            if (notificationType == NewAssignmentNotification)
            {
                var targets = new HashSet<int>(targetUserIDs ?? new int[0]);

                users = LoadAssignmentAudienceUsers(unitOfWork, peerReviewID)
                    .Where(x => targets.Contains(x.UserID))
                    .ToList();
            }
            else
            {
                users = LoadEmailAudienceUsers(unitOfWork, peerReviewID);
            }

            if (notificationType == ActivityNotification)
            {
                users = users
                    .Where(x => x.UserID != performedByUserID)
                    .ToList();
            }

            // One entry per user, ordered by ascending ID. Because address deduplication uses a
            // shared set, the lowest user ID is the one that gets a shared address.
            users = users
                .GroupBy(x => x.UserID)
                .Select(x => x.First())
                .OrderBy(x => x.UserID)
                .ToList();

            // Shared by all users in this batch and compared case-insensitively on the keys from
            // GetNotificationDestinationKey. A mailbox or phone listed on two users is therefore
            // mailed once.
            var usedNotificationDestinationKeys =
                new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            foreach (var user in users)
            {
                SendToUserIfNeeded(
                    unitOfWork,
                    peerReviewID,
                    activityID,
                    performedByUserID,
                    notificationType,
                    user,
                    defaultPageUrl,
                    usedNotificationDestinationKeys);
            }
        }

        /// <summary>
        /// Decides whether one user gets a notice and sends it. For activity and comment types it
        /// reads view state and the user's single email state row, and it writes that row after
        /// sending.
        /// </summary>
        private static void SendToUserIfNeeded(
            UnitOfWorkScope unitOfWork,
            int peerReviewID,
            long activityID,
            int performedByUserID,
            int notificationType,
            User user,
            string defaultPageUrl,
            HashSet<string> usedNotificationDestinationKeys)
        {
            var dbContext = unitOfWork.DbContext;

            // For these types the saved state is neither checked nor updated, so repeats are not
            // throttled.
            bool doNotUseSavedNotificationState =
                notificationType == NewReviewNotification
                || notificationType == NewAssignmentNotification
                || notificationType == ReadyNotification;

            PeerReviewEmailState emailState = null;

            if (!doNotUseSavedNotificationState)
            {
                var userStates = dbContext.PeerReviewUserStates
                    .Where(x =>
                        x.PeerReviewID == peerReviewID
                        && x.UserID == user.UserID)
                    .ToList();

                // Highest viewed activity across all of the user's state rows for this review, or
                // 0 when none has a value.
                long latestViewedActivityID = userStates
                    .Where(x => x.LastViewedActivityID.HasValue)
                    .Select(x => x.LastViewedActivityID.Value)
                    .DefaultIfEmpty(0)
                    .Max();

                if (latestViewedActivityID >= activityID)
                {
                    return;
                }

                emailState = dbContext.PeerReviewEmailStates
                    .SingleOrDefault(x =>
                        x.PeerReviewID == peerReviewID
                        && x.UserID == user.UserID);

                long lastNotifiedActivityID =
                    emailState == null || !emailState.LastNotifiedActivityID.HasValue
                    ? 0
                    : emailState.LastNotifiedActivityID.Value;

                // Sends at most one notice per view. If the user viewed activity 10 and was last
                // notified for 12, they are skipped. If last notified for 10 or 8, they are sent
                // this notice.
                if (lastNotifiedActivityID > latestViewedActivityID)
                {
                    return;
                }
            }

            var addresses = GetUserNotificationAddresses(user);

            if (addresses.Count == 0)
            {
                return;
            }

            // HashSet.Add returns false for a key already used, so only the first occurrence
            // passes. ToList runs at once, so keys are claimed even if the send later fails.
            var recipients = addresses
                .Where(x => usedNotificationDestinationKeys.Add(
                    GetNotificationDestinationKey(x)))
                .ToList();

            if (recipients.Count == 0)
            {
                // Every address was already mailed for another user in this batch. The state is
                // still recorded, as though this user had been notified.
                if (!doNotUseSavedNotificationState)
                {
                    SaveNotificationState(
                        unitOfWork,
                        peerReviewID,
                        activityID,
                        user.UserID,
                        emailState);
                }
                return;
            }

            // One message and one request cover all of this user's remaining recipients.
            string messageString = BuildMessage(
                notificationType,
                defaultPageUrl);

            try
            {
                var request = new MailSender.MailRequest()
                {
                    HTMLMessageString = messageString,
                    Recipients = recipients,
                    SuccessfullSendLogPrefix =
                        "Peer Review email/SMS notification sent. Type="
                        + GetNotificationTypeName(notificationType)
                        + "; PeerReviewID=" + peerReviewID
                        + "; ActivityID=" + activityID
                        + "; PerformedByUserID=" + performedByUserID
                        + "; RecipientUserID=" + user.UserID
                };

                MailSender.SendMail(request);

                // State is saved only after SendMail returns. A failed send leaves the state
                // unchanged, so a later activity can still notify this user.
                if (!doNotUseSavedNotificationState)
                {
                    SaveNotificationState(
                        unitOfWork,
                        peerReviewID,
                        activityID,
                        user.UserID,
                        emailState);
                }
            }
            catch (Exception ex)
            {
                // Catches failures from SendMail and from SaveNotificationState. Neither stops the
                // loop over the other users.
                Trace.TraceError(
                    "Peer Review email/SMS notification could not be sent. Type="
                    + GetNotificationTypeName(notificationType)
                    + "; PeerReviewID=" + peerReviewID
                    + "; ActivityID=" + activityID
                    + "; PerformedByUserID=" + performedByUserID
                    + "; RecipientUserID=" + user.UserID
                    + "; Exception=" + ex);
            }
        }

        /// <summary>
        /// Creates the email state row when the user has none, stamps the activity ID and UTC time,
        /// and saves right away, so each user's state is committed separately.
        /// </summary>
        private static void SaveNotificationState(
            UnitOfWorkScope unitOfWork,
            int peerReviewID,
            long activityID,
            int userID,
            PeerReviewEmailState emailState)
        {
            var dbContext = unitOfWork.DbContext;

            if (emailState == null)
            {
                emailState = new PeerReviewEmailState
                {
                    PeerReviewID = peerReviewID,
                    UserID = userID
                };

                dbContext.Add(emailState);
            }

            emailState.LastNotifiedActivityID = activityID;
            emailState.LastNotifiedDateTime = DateTime.UtcNow;

            dbContext.SaveChanges();
        }

        private static List<User> LoadEmailAudienceUsers(
            UnitOfWorkScope unitOfWork,
            int peerReviewID)
        {
            return LoadAudienceUsers(unitOfWork, peerReviewID, true);
        }

        private static List<User> LoadAssignmentAudienceUsers(
            UnitOfWorkScope unitOfWork,
            int peerReviewID)
        {
            return LoadAudienceUsers(unitOfWork, peerReviewID, false);
        }

        /// <summary>
        /// Builds the candidate list for a review. A user qualifies through an active user
        /// assignment, an active site assignment that matches one of their sites, or the QA flag
        /// when includeQAUsers is set. Each candidate must then pass eligibility and the per-review
        /// access check.
        /// </summary>
        private static List<User> LoadAudienceUsers(
            UnitOfWorkScope unitOfWork,
            int peerReviewID,
            bool includeQAUsers)
        {
            if (unitOfWork == null || peerReviewID <= 0)
            {
                return new List<User>();
            }

            var dbContext = unitOfWork.DbContext;

            var peerReview = dbContext.PeerReviews
                .FirstOrDefault(x => x.PeerReviewID == peerReviewID);

            if (peerReview == null)
            {
                return new List<User>();
            }

            var assignments = dbContext.PeerReviewAssignments
                .Where(x =>
                    x.PeerReviewID == peerReviewID
                    && x.IsActive)
                .ToList();

            var assignedUserIDs = new HashSet<int>(assignments
                .Where(x => x.RecipientType == PeerReviewAssignmentRecipientTypes.User)
                .Select(x => x.RecipientID));

            var assignedSiteIDs = new HashSet<int>(assignments
                .Where(x => x.RecipientType == PeerReviewAssignmentRecipientTypes.Site)
                .Select(x => x.RecipientID));

            // Loads every user with sites and phone numbers into memory and filters eligibility
            // there, so the cost grows with the total number of users.
            var eligibleUsers = dbContext.Users
                .Include("Sites")
                .Include("PhoneNumbers")
                .ToList()
                .Where(PeerReviewAccessPolicy.IsEligibleUser)
                .ToList();

            var audienceUsers = new List<User>();

            foreach (var user in eligibleUsers)
            {
                var assignedToUser = assignedUserIDs.Contains(user.UserID);
                // A user with null Sites is treated as belonging to no site.
                var assignedToSite = user.Sites != null
                    && user.Sites.Any(x => assignedSiteIDs.Contains(x.SiteID));
                var qualityAssessor = includeQAUsers && user.QAAttr;

                if (!assignedToUser && !assignedToSite && !qualityAssessor)
                {
                    continue;
                }

                // Assignment alone is not enough: each candidate is also run through the review
                // access check.
                if (PeerReviewAccessPolicy.CanAccessReview(
                    unitOfWork,
                    user,
                    peerReviewID))
                {
                    audienceUsers.Add(user);
                }
            }

            return audienceUsers;
        }


        private static List<string> GetUserNotificationAddresses(User user)
        {
            var addresses = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            if (user == null)
            {
                return addresses.ToList();
            }

            if (!String.IsNullOrWhiteSpace(user.Email))
            {
                foreach (var emailAddress in user.Email.Split(';'))
                {
                    var cleanEmail = (emailAddress ?? "").Trim();

                    if (!String.IsNullOrEmpty(cleanEmail))
                    {
                        addresses.Add(cleanEmail);
                    }
                }
            }

            if (user.PhoneNumbers != null)
            {
                foreach (var phone in user.PhoneNumbers)
                {
                    // Only phone numbers whose type is exactly "Mobile", compared with case, and
                    // that have both a number and a domain are used.
                    if (phone == null
                        || phone.PhoneNumberType != "Mobile"
                        || String.IsNullOrWhiteSpace(phone.Number)
                        || String.IsNullOrWhiteSpace(phone.Domain))
                    {
                        continue;
                    }

                    var digits = new string(phone.Number
                        .Where(x => Char.IsDigit(x))
                        .ToArray());

                    if (String.IsNullOrEmpty(digits))
                    {
                        continue;
                    }

                    addresses.Add(digits + "@" + phone.Domain.Trim());
                }
            }

            return addresses
                .OrderBy(x => x)
                .ToList();
        }


        /// <summary>
        /// Maps an address to a deduplication key. A local part made only of digits, '+', '-' or
        /// whitespace with 10 or 11 digits becomes "sms:" plus the digits, with a leading 1 dropped
        /// from 11. So "15551234567@a" and "5551234567@b" both map to "sms:5551234567". Anything
        /// else becomes "email:" plus the trimmed address.
        /// </summary>
        private static string GetNotificationDestinationKey(string address)
        {
            var clean = (address ?? "").Trim();

            if (String.IsNullOrEmpty(clean))
            {
                return "";
            }

            var separatorIndex = clean.IndexOf('@');
            var localPart = separatorIndex >= 0
                ? clean.Substring(0, separatorIndex)
                : clean;
            var digits = new string(localPart.Where(x => Char.IsDigit(x)).ToArray());

            var looksLikeSmsAddress =
                localPart.All(x => Char.IsDigit(x)
                    || x == '+' || x == '-' || Char.IsWhiteSpace(x))
                && (digits.Length == 10 || digits.Length == 11);

            if (looksLikeSmsAddress)
            {
                if (digits.Length == 11 && digits[0] == '1')
                {
                    digits = digits.Substring(1);
                }

                return "sms:" + digits;
            }

            return "email:" + clean;
        }

        /// <summary>
        /// Readable type name used in the success and failure log lines. Unlisted codes show as
        /// Unknown(n).
        /// </summary>
        private static string GetNotificationTypeName(int notificationType)
        {
            switch (notificationType)
            {
                case NewReviewNotification:
                    return "NewReview";

                case ActivityNotification:
                    return "Activity";

                case NewAssignmentNotification:
                    return "NewAssignment";

                case ReadyNotification:
                    return "Ready";

                case CommentNotification:
                    return "Comment";

                default:
                    return "Unknown(" + notificationType + ")";
            }
        }

        /// <summary>
        /// Returns an HTML fragment. Activity notices and any unlisted type share the generic text.
        /// The URL is HTML-encoded, and an empty URL gives the sign-in line without a link.
        /// </summary>
        private static string BuildMessage(
            int notificationType,
            string defaultPageUrl)
        {
            string messageString;

            if (notificationType == NewReviewNotification)
            {
                messageString =
                    "A new Peer Review has been started and is available to you in the Communication Center.";
            }
            else if (notificationType == NewAssignmentNotification)
            {
                messageString =
                    "You have been assigned to a Peer Review in the Communication Center.";
            }
            else if (notificationType == ReadyNotification)
            {
                messageString =
                    "A Peer Review is ready in the Communication Center.";
            }
            else if (notificationType == CommentNotification)
            {
                messageString =
                    "A Peer Review that is ready has a new comment in the Communication Center.";
            }
            else
            {
                messageString =
                    "A Peer Review available to you has new activity in the Communication Center.";
            }

            if (!String.IsNullOrWhiteSpace(defaultPageUrl))
            {
                messageString += "<br /><br />Please sign in to view it:<br />"
                    + HttpUtility.HtmlEncode(defaultPageUrl);
            }
            else
            {
                messageString += "<br /><br />Please sign in to view it.";
            }

            return messageString;
        }

        /// <summary>
        /// Absolute URL of the application's default page, or an empty string when there is no
        /// current request or any step throws.
        /// </summary>
        private static string GetDefaultPageUrl()
        {
            try
            {
                var context = HttpContext.Current;

                if (context == null
                    || context.Request == null
                    || context.Request.Url == null)
                {
                    return "";
                }

                string appRelativePath =
                    VirtualPathUtility.ToAbsolute("~/default.aspx");

                return new Uri(context.Request.Url, appRelativePath).AbsoluteUri;
            }
            catch
            {
                return "";
            }
        }
    }
}
