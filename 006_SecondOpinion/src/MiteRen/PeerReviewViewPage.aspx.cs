/*
 * Serves one peer review in ASP.NET Web Forms in three ways. A normal request fills header
 * properties. A request with snapshot=1 replaces the whole output with stored HTML. Static JSON
 * web methods read and change comments, Ready status, read state and closure. Each web method
 * takes the user ID from session, reloads the user and the review, and checks access through
 * PeerReviewAccessPolicy before doing anything else. Adding, editing, deleting and closing each
 * save a PeerReviewActivity, move the review's last-activity pointer and the caller's viewed state
 * to it, save again, signal PeerReviewSignalRNotifier, and return a comment list rebuilt in a new
 * unit of work.
 */
using System;
using System.Linq;
using System.Data.Entity;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Web.UI;
using Microsoft.AspNet.SignalR;

namespace MiteRen
{
    public class PeerReviewViewPage : SOBasePage
    {
        /// <summary>
        /// Activity type IDs stored in PeerReviewActivity.ActivityTypeID for the matching action on
        /// this page; Ready changes write no activity row, so they have no constant here.
        /// </summary>
        private const int ActivityTypeCommentAdded = 2;
        private const int ActivityTypeReplyAdded = 3;
        private const int ActivityTypeCommentEdited = 4;
        private const int ActivityTypeCommentDeleted = 5;
        private const int ActivityTypeClosed = 6;

        /// <summary>
        /// Set together by PrepareSnapshotResponse during one request; when the flag is true,
        /// Render writes _snapshotHtml in place of the page's control tree.
        /// </summary>
        private bool _renderSnapshotOnly;
        private string _snapshotHtml;

        /// <summary>
        /// Header state filled only by LoadPeerReviewHeader on a first, non-postback request with a
        /// valid id; on postbacks, and whenever the id is invalid, all of these keep their default
        /// values.
        /// </summary>
        protected bool IsPeerReviewAvailable { get; private set; }
        protected string PageErrorMessage { get; private set; }
        protected int PeerReviewID { get; private set; }
        protected int ReviewRound { get; private set; }
        protected bool IsOpen { get; private set; }
        protected bool IsReady { get; private set; }
        protected bool CanComment { get; private set; }
        protected bool CanManage { get; private set; }
        protected DateTime StartedDateTime { get; private set; }
        protected DateTime LastActivityDateTime { get; private set; }
        protected int CommentCount { get; private set; }
        protected string CloseReason { get; private set; }

        /// <summary>
        /// These return the header dates as UTC strings in the form yyyy-MM-ddTHH:mm:ss.fffZ, built
        /// by ToUtcClientValue from the values LoadPeerReviewHeader stored.
        /// </summary>
        protected string StartedDateUtc { get { return ToUtcClientValue(StartedDateTime); } }
        protected string LastActivityDateUtc { get { return ToUtcClientValue(LastActivityDateTime); } }

        // SQL DateTime values produced with DateTime.UtcNow are UTC instants, but the sql_datetime column does
        // not preserve Kind.  Mark the value as UTC before serializing it for browser-side relative-time math.
        private static string ToUtcClientValue(DateTime value)
        {
            // SpecifyKind only relabels the Kind and does not shift the clock value, so a stored
            // 14:05 is written out as 14:05Z.
            DateTime utcValue = DateTime.SpecifyKind(value, DateTimeKind.Utc);
            // The quoted T and Z are literal characters, and InvariantCulture keeps the digits and
            // separators fixed whatever the server culture, so the browser always parses the same
            // shape.
            return utcValue.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Builds the pluralised label from the non-deleted count: 0 gives "No comments", 1 gives
        /// "1 comment", and 7 gives "7 comments".
        /// </summary>
        protected string CommentCountDisplay
        {
            get
            {
                if (CommentCount == 0) return "No comments";
                return CommentCount == 1 ? "1 comment" : CommentCount + " comments";
            }
        }

        /// <summary>
        /// Order matters: authenticate, validate the id, branch to snapshot mode, and otherwise
        /// load the header. A missing or invalid id such as "abc" or "0" returns before the
        /// snapshot check, so even a snapshot request then renders the normal page with
        /// PageErrorMessage.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs before any request value is read, for both the normal page and the snapshot
            // branch.
            Security.VerifyUserIsAuthenticated();

            int peerReviewID;
            if (!int.TryParse(Request["id"], out peerReviewID) || peerReviewID <= 0)
            {
                IsPeerReviewAvailable = false;
                PageErrorMessage = "A valid peer review was not specified.";
                return;
            }

            // Only the exact ordinal string "1" selects snapshot mode; values such as "true" or "
            // 1" fall through to the normal page.
            if (string.Equals(Request["snapshot"], "1", StringComparison.Ordinal))
            {
                PrepareSnapshotResponse(peerReviewID);
                return;
            }

            if (!IsPostBack)
            {
                LoadPeerReviewHeader(peerReviewID);
            }
        }

        /// <summary>
        /// In snapshot mode, Render writes only the stored snapshot or the error HTML, and a null
        /// value gives an empty body; otherwise the normal control tree renders.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            if (_renderSnapshotOnly)
            {
                writer.Write(_snapshotHtml ?? string.Empty);
                return;
            }

            base.Render(writer);
        }

        /// <summary>
        /// Each failure ends with IsPeerReviewAvailable false. A missing session gets its own
        /// message, while an unknown user, a missing review and denied access share one message, so
        /// a nonexistent review and a forbidden one look the same on the page.
        /// </summary>
        private void LoadPeerReviewHeader(int peerReviewID)
        {
            int currentUserID;
            if (!TryGetCurrentUserID(out currentUserID))
            {
                IsPeerReviewAvailable = false;
                PageErrorMessage = "Your session has expired. Please sign in again.";
                return;
            }

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                ISecondOpinionDbContext db = unitOfWork.DbContext;

                User currentUser = db.Users.SingleOrDefault(x => x.UserID == currentUserID);
                PeerReview peerReview = db.PeerReviews.SingleOrDefault(x => x.PeerReviewID == peerReviewID);

                if (currentUser == null || peerReview == null || !UserCanAccessPeerReview(unitOfWork, currentUser, peerReview))
                {
                    IsPeerReviewAvailable = false;
                    PageErrorMessage = "The peer review could not be found, or you do not have access to it.";
                    return;
                }

                IsPeerReviewAvailable = true;
                PeerReviewID = peerReview.PeerReviewID;
                ReviewRound = peerReview.ReviewRound;
                // IsActive is nullable and only true counts as open; ClosePeerReview sets it to
                // null, so both null and false read as closed.
                IsOpen = peerReview.IsActive == true;
                IsReady = peerReview.IsReady;
                // Commenting depends only on the review being open, so any user who passes the
                // access check may comment; CanManage is decided separately by the access policy.
                CanComment = IsOpen;
                CanManage = UserCanManagePeerReview(unitOfWork, currentUser, peerReview);
                StartedDateTime = peerReview.StartedDateTime;
                LastActivityDateTime = peerReview.LastActivityDateTime;
                CloseReason = peerReview.CloseReason;

                // Soft-deleted comments are excluded, matching the list BuildCommentsResponse
                // returns; replies count the same as top-level comments.
                CommentCount = db.PeerReviewComments.Count(x =>
                    x.PeerReviewID == peerReviewID &&
                    !x.IsDeleted);
            }
        }

        /// <summary>
        /// The headers are set before any check, so every outcome, including the 401, 403 and 404
        /// error pages, goes out with the same caching and content policy; Response.Clear drops
        /// anything already buffered.
        /// </summary>
        private void PrepareSnapshotResponse(int peerReviewID)
        {
            _renderSnapshotOnly = true;
            Response.Clear();
            Response.ContentType = "text/html";
            Response.ContentEncoding = Encoding.UTF8;
            // Stops IIS from replacing the small error pages built below with its own custom error
            // page for 401, 403 and 404 responses.
            Response.TrySkipIisCustomErrors = true;
            // No-cache plus no-store keep the access-checked snapshot out of browser and proxy
            // caches, so every view repeats the session and access checks.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Cache.SetNoStore();
            Response.AddHeader("X-Content-Type-Options", "nosniff");
            Response.AddHeader("X-Frame-Options", "SAMEORIGIN");
            // Under this policy the browser runs no script in the stored HTML, including inline
            // script, and blocks form submission, frames, plugins and fetch or XHR connections.
            // Inline styles and same-origin, data: or blob: images and fonts still load, so the
            // snapshot keeps its stored look.
            Response.AddHeader("Content-Security-Policy",
                "sandbox allow-same-origin; " +
                "default-src 'self' data: blob:; " +
                "script-src 'none'; " +
                "style-src 'self' 'unsafe-inline'; " +
                "img-src 'self' data: blob:; " +
                "font-src 'self' data:; " +
                "connect-src 'none'; " +
                "object-src 'none'; " +
                "frame-src 'none'; " +
                "form-action 'none'; " +
                "base-uri 'self'");

            // Unlike the normal page, each snapshot failure sets an HTTP status: 401 for no
            // session, 403 for an unknown user or denied access, and 404 for a missing or blank
            // snapshot.
            int currentUserID;
            if (!TryGetCurrentUserID(out currentUserID))
            {
                Response.StatusCode = 401;
                _snapshotHtml = BuildSnapshotErrorHtml("Your session has expired.");
                return;
            }

            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                ISecondOpinionDbContext db = unitOfWork.DbContext;

                User currentUser = db.Users.SingleOrDefault(x => x.UserID == currentUserID);
                PeerReview peerReview = db.PeerReviews.SingleOrDefault(x => x.PeerReviewID == peerReviewID);

                if (currentUser == null || peerReview == null || !UserCanAccessPeerReview(unitOfWork, currentUser, peerReview))
                {
                    Response.StatusCode = 403;
                    _snapshotHtml = BuildSnapshotErrorHtml("You do not have access to this peer review.");
                    return;
                }

                // SingleOrDefault expects at most one snapshot row per review and throws if it
                // finds more than one.
                PeerReviewSnapshot snapshot = db.PeerReviewSnapshots.SingleOrDefault(x => x.PeerReviewID == peerReviewID);

                if (snapshot == null || string.IsNullOrWhiteSpace(snapshot.SnapshotHTML))
                {
                    Response.StatusCode = 404;
                    _snapshotHtml = BuildSnapshotErrorHtml("The peer review snapshot could not be found.");
                    return;
                }

                // The stored HTML is passed to Render unchanged; only the headers set above govern
                // what it can do in the browser.
                _snapshotHtml = snapshot.SnapshotHTML;
            }
        }

        /// <summary>
        /// This is a read-only call. Input problems return Failure messages, and any exception from
        /// BuildCommentsResponse becomes one generic message, so no exception text reaches the
        /// client.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public static PeerReviewCommentsResponse GetPeerReviewComments(PeerReviewRequest request)
        {
            int currentUserID;
            if (!TryGetCurrentUserID(out currentUserID))
            {
                return PeerReviewCommentsResponse.Failure("Your session has expired. Please sign in again.");
            }

            if (request == null || request.PeerReviewID <= 0)
            {
                return PeerReviewCommentsResponse.Failure("A valid peer review is required.");
            }

            try
            {
                return BuildCommentsResponse(request.PeerReviewID, currentUserID);
            }
            catch (Exception)
            {
                return PeerReviewCommentsResponse.Failure("The peer review comments could not be loaded.");
            }
        }

        /// <summary>
        /// Adds a top-level comment or a reply. The text is checked before the database is opened,
        /// then access and the open state are checked, then the comment and its activity are
        /// written.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public static PeerReviewCommentsResponse SavePeerReviewComment(SavePeerReviewCommentRequest request)
        {
            int currentUserID;
            if (!TryGetCurrentUserID(out currentUserID))
            {
                return PeerReviewCommentsResponse.Failure("Your session has expired. Please sign in again.");
            }

            if (request == null || request.PeerReviewID <= 0)
            {
                return PeerReviewCommentsResponse.Failure("A valid peer review is required.");
            }

            string commentText;
            string validationMessage;
            // Text that is blank after trimming, or longer than 10,000 characters after
            // line-ending changes, is rejected here with the validation message from
            // TryNormalizeCommentText.
            if (!TryNormalizeCommentText(request.CommentText, out commentText, out validationMessage))
            {
                return PeerReviewCommentsResponse.Failure(validationMessage);
            }

            // Declared outside the try so the values captured inside the unit of work are still
            // there for the email step after it is disposed.
            long currentActivityID = 0L;
            bool shouldNotifyReady = false;

            try
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    ISecondOpinionDbContext db = unitOfWork.DbContext;

                    User currentUser = db.Users.SingleOrDefault(x => x.UserID == currentUserID);
                    PeerReview peerReview = db.PeerReviews.SingleOrDefault(x => x.PeerReviewID == request.PeerReviewID);

                    if (currentUser == null || peerReview == null || !UserCanAccessPeerReview(unitOfWork, currentUser, peerReview))
                    {
                        return PeerReviewCommentsResponse.Failure("The peer review could not be found, or you do not have access to it.");
                    }

                    if (peerReview.IsActive != true)
                    {
                        return PeerReviewCommentsResponse.Failure("This peer review is closed and cannot receive new comments.");
                    }

                    string sectionKey;
                    string sectionTitle;
                    int activityTypeID;

                    // A reply's parent must be a non-deleted comment of the same review. The reply
                    // takes the parent's section key and title, and ignores the request's section
                    // fields, so a thread stays in one section.
                    if (request.ParentPeerReviewCommentID.HasValue)
                    {
                        long parentCommentID = request.ParentPeerReviewCommentID.Value;
                        PeerReviewComment parentComment = db.PeerReviewComments.SingleOrDefault(x =>
                            x.PeerReviewCommentID == parentCommentID &&
                            x.PeerReviewID == request.PeerReviewID &&
                            !x.IsDeleted);

                        if (parentComment == null)
                        {
                            return PeerReviewCommentsResponse.Failure("The comment being replied to could not be found.");
                        }

                        sectionKey = parentComment.SectionKey;
                        sectionTitle = parentComment.SectionTitle;
                        activityTypeID = ActivityTypeReplyAdded;
                    }
                    else
                    {
                        // For a top-level comment, the key is trimmed and cut to 200 characters; a
                        // blank key is rejected, while a blank title is replaced with a default
                        // rather than rejected.
                        sectionKey = NormalizeSectionKey(request.SectionKey);
                        if (string.IsNullOrWhiteSpace(sectionKey))
                        {
                            return PeerReviewCommentsResponse.Failure("A valid peer review section is required.");
                        }

                        sectionTitle = NormalizeSectionTitle(request.SectionTitle);
                        activityTypeID = ActivityTypeCommentAdded;
                    }

                    // One timestamp is shared by the comment, its activity, the review's last
                    // activity and the author's viewed time, so all four compare equal.
                    DateTime activityDateTime = DateTime.UtcNow;

                    PeerReviewComment comment = new PeerReviewComment
                    {
                        PeerReviewID = request.PeerReviewID,
                        SectionKey = sectionKey,
                        SectionTitle = sectionTitle,
                        ParentPeerReviewCommentID = request.ParentPeerReviewCommentID,
                        CommentText = commentText,
                        CreatedByUserID = currentUserID,
                        CreatedDateTime = activityDateTime,
                        IsDeleted = false
                    };

                    // The first save is needed so comment.PeerReviewCommentID holds its stored key
                    // before the activity row refers to it.
                    db.Add(comment);
                    db.SaveChanges();

                    PeerReviewActivity activity = new PeerReviewActivity
                    {
                        PeerReviewID = request.PeerReviewID,
                        ActivityTypeID = activityTypeID,
                        PerformedByUserID = currentUserID,
                        PeerReviewCommentID = comment.PeerReviewCommentID,
                        ActivityDateTime = activityDateTime
                    };

                    // The second save gives the activity its ID, which the review's LastActivityID
                    // and the author's viewed state then record; the third save below stores both.
                    db.Add(activity);
                    db.SaveChanges();

                    currentActivityID = activity.PeerReviewActivityID;
                    // Comment emails are only queued for reviews that are already Ready; the flag
                    // is read here, while the entity is still loaded.
                    shouldNotifyReady = peerReview.IsReady;

                    UpdatePeerReviewLastActivity(peerReview, activity, activityDateTime);
                    // The author's own activity is marked as viewed so their new comment does not
                    // show as unread to them; the lambda lets the helper add a first state row
                    // through this same context.
                    MarkViewedInCurrentContext(db.PeerReviewUserStates, userState => db.Add(userState), request.PeerReviewID, currentUserID, activity.PeerReviewActivityID, activityDateTime);
                    db.SaveChanges();
                }

                // Called after the unit of work is disposed, so the signal goes out only after all
                // three saves have finished; the call carries no review or activity ID.
                PeerReviewSignalRNotifier.NotifyActivityChanged();

                if (shouldNotifyReady)
                {
                    // Passes the new comment's activity ID; QueuePeerReviewCommentEmail does
                    // nothing for non-positive IDs and swallows its own exceptions.
                    QueuePeerReviewCommentEmail(request.PeerReviewID, currentActivityID, currentUserID);
                }

                // The response is rebuilt in a fresh unit of work, so the client gets the list as
                // stored, including the comment just added.
                return BuildCommentsResponse(request.PeerReviewID, currentUserID);
            }
            catch (Exception)
            {
                return PeerReviewCommentsResponse.Failure("The comment could not be saved.");
            }
        }

        /// <summary>
        /// Edits the caller's own comment. The comment must belong to the requested review and not
        /// be deleted, and any lookup or access failure returns one shared message.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public static PeerReviewCommentsResponse EditPeerReviewComment(EditPeerReviewCommentRequest request)
        {
            int currentUserID;
            if (!TryGetCurrentUserID(out currentUserID))
            {
                return PeerReviewCommentsResponse.Failure("Your session has expired. Please sign in again.");
            }

            if (request == null || request.PeerReviewID <= 0 || request.PeerReviewCommentID <= 0)
            {
                return PeerReviewCommentsResponse.Failure("A valid comment is required.");
            }

            string commentText;
            string validationMessage;
            if (!TryNormalizeCommentText(request.CommentText, out commentText, out validationMessage))
            {
                return PeerReviewCommentsResponse.Failure(validationMessage);
            }

            try
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    ISecondOpinionDbContext db = unitOfWork.DbContext;

                    User currentUser = db.Users.SingleOrDefault(x => x.UserID == currentUserID);
                    PeerReview peerReview = db.PeerReviews.SingleOrDefault(x => x.PeerReviewID == request.PeerReviewID);
                    PeerReviewComment comment = db.PeerReviewComments.SingleOrDefault(x =>
                        x.PeerReviewCommentID == request.PeerReviewCommentID &&
                        x.PeerReviewID == request.PeerReviewID &&
                        !x.IsDeleted);

                    if (currentUser == null || peerReview == null || comment == null || !UserCanAccessPeerReview(unitOfWork, currentUser, peerReview))
                    {
                        return PeerReviewCommentsResponse.Failure("The comment could not be found, or you do not have access to it.");
                    }

                    // Only non-deleted replies count, so deleting a comment's last reply makes it
                    // editable again if its time window is still open.
                    bool hasReplies = db.PeerReviewComments.Any(x =>
                        x.ParentPeerReviewCommentID == comment.PeerReviewCommentID &&
                        !x.IsDeleted);

                    // UserCanModifyComment requires an open review, the caller's own comment, no
                    // live replies, and a comment age under the configured edit window.
                    if (!UserCanModifyComment(comment, peerReview, currentUserID, hasReplies))
                    {
                        return PeerReviewCommentsResponse.Failure("This comment can no longer be edited.");
                    }

                    DateTime activityDateTime = DateTime.UtcNow;
                    // The text is overwritten in place, and only the latest editor and edit time
                    // are kept on the row; the activity row below records each edit separately.
                    comment.CommentText = commentText;
                    comment.ModifiedByUserID = currentUserID;
                    comment.ModifiedDateTime = activityDateTime;

                    PeerReviewActivity activity = new PeerReviewActivity
                    {
                        PeerReviewID = request.PeerReviewID,
                        ActivityTypeID = ActivityTypeCommentEdited,
                        PerformedByUserID = currentUserID,
                        PeerReviewCommentID = comment.PeerReviewCommentID,
                        ActivityDateTime = activityDateTime
                    };

                    // One save covers both the edited comment and the new activity, because the
                    // comment already has its key; the activity ID is read after this save.
                    db.Add(activity);
                    db.SaveChanges();

                    UpdatePeerReviewLastActivity(peerReview, activity, activityDateTime);
                    MarkViewedInCurrentContext(db.PeerReviewUserStates, userState => db.Add(userState), request.PeerReviewID, currentUserID, activity.PeerReviewActivityID, activityDateTime);
                    db.SaveChanges();
                }

                PeerReviewSignalRNotifier.NotifyActivityChanged();
                return BuildCommentsResponse(request.PeerReviewID, currentUserID);
            }
            catch (Exception)
            {
                return PeerReviewCommentsResponse.Failure("The comment could not be updated.");
            }
        }

        /// <summary>
        /// Deletion is soft. The row stays, and IsDeleted plus the deleter and time are set; every
        /// query on this page filters out IsDeleted rows.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public static PeerReviewCommentsResponse DeletePeerReviewComment(DeletePeerReviewCommentRequest request)
        {
            int currentUserID;
            if (!TryGetCurrentUserID(out currentUserID))
            {
                return PeerReviewCommentsResponse.Failure("Your session has expired. Please sign in again.");
            }

            if (request == null || request.PeerReviewID <= 0 || request.PeerReviewCommentID <= 0)
            {
                return PeerReviewCommentsResponse.Failure("A valid comment is required.");
            }

            try
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    ISecondOpinionDbContext db = unitOfWork.DbContext;

                    User currentUser = db.Users.SingleOrDefault(x => x.UserID == currentUserID);
                    PeerReview peerReview = db.PeerReviews.SingleOrDefault(x => x.PeerReviewID == request.PeerReviewID);
                    PeerReviewComment comment = db.PeerReviewComments.SingleOrDefault(x =>
                        x.PeerReviewCommentID == request.PeerReviewCommentID &&
                        x.PeerReviewID == request.PeerReviewID &&
                        !x.IsDeleted);

                    if (currentUser == null || peerReview == null || comment == null || !UserCanAccessPeerReview(unitOfWork, currentUser, peerReview))
                    {
                        return PeerReviewCommentsResponse.Failure("The comment could not be found, or you do not have access to it.");
                    }

                    bool hasReplies = db.PeerReviewComments.Any(x =>
                        x.ParentPeerReviewCommentID == comment.PeerReviewCommentID &&
                        !x.IsDeleted);

                    if (!UserCanModifyComment(comment, peerReview, currentUserID, hasReplies))
                    {
                        // Only the replies case gets its own message; a closed review, another
                        // user's comment, or an expired window all share the second message.
                        return PeerReviewCommentsResponse.Failure(
                            hasReplies ? "A comment with replies cannot be deleted." : "This comment can no longer be deleted.");
                    }

                    DateTime activityDateTime = DateTime.UtcNow;
                    // The same eligibility rules as editing apply, so a comment can be deleted
                    // only while it could still be edited.
                    comment.IsDeleted = true;
                    comment.DeletedByUserID = currentUserID;
                    comment.DeletedDateTime = activityDateTime;

                    PeerReviewActivity activity = new PeerReviewActivity
                    {
                        PeerReviewID = request.PeerReviewID,
                        ActivityTypeID = ActivityTypeCommentDeleted,
                        PerformedByUserID = currentUserID,
                        PeerReviewCommentID = comment.PeerReviewCommentID,
                        ActivityDateTime = activityDateTime
                    };

                    db.Add(activity);
                    db.SaveChanges();

                    UpdatePeerReviewLastActivity(peerReview, activity, activityDateTime);
                    MarkViewedInCurrentContext(db.PeerReviewUserStates, userState => db.Add(userState), request.PeerReviewID, currentUserID, activity.PeerReviewActivityID, activityDateTime);
                    db.SaveChanges();
                }

                PeerReviewSignalRNotifier.NotifyActivityChanged();
                return BuildCommentsResponse(request.PeerReviewID, currentUserID);
            }
            catch (Exception)
            {
                return PeerReviewCommentsResponse.Failure("The comment could not be deleted.");
            }
        }

        /// <summary>
        /// Stores how far the caller has read, clamped to the review's current last activity, and
        /// tells the client whether the stored pointer moved forward.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public static PeerReviewMarkViewedResponse MarkPeerReviewViewed(MarkPeerReviewViewedRequest request)
        {
            int currentUserID;
            if (!TryGetCurrentUserID(out currentUserID))
            {
                return PeerReviewMarkViewedResponse.Failure("Your session has expired. Please sign in again.");
            }

            if (request == null || request.PeerReviewID <= 0)
            {
                return PeerReviewMarkViewedResponse.Failure("A valid peer review is required.");
            }

            try
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    ISecondOpinionDbContext db = unitOfWork.DbContext;

                    User currentUser = db.Users.SingleOrDefault(x => x.UserID == currentUserID);
                    PeerReview peerReview = db.PeerReviews.SingleOrDefault(x => x.PeerReviewID == request.PeerReviewID);

                    if (currentUser == null || peerReview == null || !UserCanAccessPeerReview(unitOfWork, currentUser, peerReview))
                    {
                        return PeerReviewMarkViewedResponse.Failure("The peer review could not be found, or you do not have access to it.");
                    }

                    // A review with no activity yet has a null LastActivityID, which counts as 0,
                    // so every request clamps to 0.
                    long serverLastActivityID = peerReview.LastActivityID.HasValue
                        ? peerReview.LastActivityID.Value
                        : 0L;
                    // Keeps the value between 0 and the server's last activity: with server 40, a
                    // client value of 55 becomes 40, -3 becomes 0, and 25 stays 25, so a client
                    // cannot mark activity that does not exist yet as read.
                    long safeLastViewedActivityID = Math.Max(0L, Math.Min(request.LastViewedActivityID, serverLastActivityID));

                    // The result is true only when the stored pointer advances, or, for a user's
                    // first state row, when the clamped ID is above 0; it is sent back as
                    // hasUnreadActivity.
                    bool hasUnreadActivity = MarkViewedInCurrentContext(
                        db.PeerReviewUserStates,
                        userState => db.Add(userState),
                        request.PeerReviewID,
                        currentUserID,
                        safeLastViewedActivityID,
                        DateTime.UtcNow);

                    db.SaveChanges();
                    return PeerReviewMarkViewedResponse.SuccessResult(hasUnreadActivity);
                }
            }
            catch (Exception)
            {
                return PeerReviewMarkViewedResponse.Failure("The peer review read status could not be updated.");
            }
        }

        /// <summary>
        /// Sets or clears Ready on an open review. Setting it first makes sure the document's
        /// author holds one active assignment, and any InvalidOperationException message is
        /// returned to the caller.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public static PeerReviewCommentsResponse SetPeerReviewReady(SetPeerReviewReadyRequest request)
        {
            int currentUserID;
            if (!TryGetCurrentUserID(out currentUserID))
            {
                return PeerReviewCommentsResponse.Failure("Your session has expired. Please sign in again.");
            }

            if (request == null || request.PeerReviewID <= 0)
            {
                return PeerReviewCommentsResponse.Failure("A valid peer review is required.");
            }

            bool changed = false;
            bool assignmentChanged = false;
            bool shouldNotifyReady = false;
            long readyActivityID = 0L;

            try
            {
                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    ISecondOpinionDbContext db = unitOfWork.DbContext;

                    User currentUser = db.Users.SingleOrDefault(x => x.UserID == currentUserID);
                    PeerReview peerReview = db.PeerReviews.SingleOrDefault(x => x.PeerReviewID == request.PeerReviewID);

                    if (currentUser == null || peerReview == null || !UserCanAccessPeerReview(unitOfWork, currentUser, peerReview))
                    {
                        return PeerReviewCommentsResponse.Failure("The peer review could not be found, or you do not have access to it.");
                    }

                    if (peerReview.IsActive != true)
                    {
                        return PeerReviewCommentsResponse.Failure("A closed peer review cannot change Ready status.");
                    }

                    if (request.IsReady)
                    {
                        // Runs on every request to set Ready, even when the review is already
                        // Ready, so a repeated request can still fix the author's assignments.
                        assignmentChanged = EnsureOriginalAuthorAssignment(unitOfWork, peerReview, currentUserID);
                    }

                    // changed is true only when the flag actually flips; the Ready email is wanted
                    // only for a flip from not Ready to Ready.
                    changed = peerReview.IsReady != request.IsReady;
                    shouldNotifyReady = changed && request.IsReady;

                    if (changed)
                    {
                        peerReview.IsReady = request.IsReady;
                        // A real flip bumps Version, but no activity row is written, so
                        // LastActivityID stays where the last comment or close left it.
                        peerReview.Version += 1;
                    }

                    // The Ready email is tied to the current last activity; a review with no
                    // activity at all (ID 0) gets no Ready email.
                    readyActivityID = peerReview.LastActivityID.HasValue ? peerReview.LastActivityID.Value : 0L;

                    // A request that matches the current state, with assignments already correct,
                    // writes nothing and sends no signal, but still returns the rebuilt list.
                    if (changed || assignmentChanged)
                    {
                        db.SaveChanges();
                    }
                }

                if (changed || assignmentChanged)
                {
                    PeerReviewSignalRNotifier.NotifyActivityChanged();
                }

                if (shouldNotifyReady && readyActivityID > 0)
                {
                    QueuePeerReviewReadyEmail(request.PeerReviewID, readyActivityID, currentUserID);
                }

                return BuildCommentsResponse(request.PeerReviewID, currentUserID);
            }
            catch (InvalidOperationException ex)
            {
                // The message of any InvalidOperationException, such as the ones
                // EnsureOriginalAuthorAssignment throws for an ineligible author, is returned as
                // is; other exceptions get the generic text.
                return PeerReviewCommentsResponse.Failure(ex.Message);
            }
            catch (Exception)
            {
                return PeerReviewCommentsResponse.Failure("The Ready status could not be changed.");
            }
        }

        /// <summary>
        /// Closes an open review. The caller needs both access and manage rights, and a missing
        /// review and a missing permission get different messages.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public static PeerReviewCommentsResponse ClosePeerReview(ClosePeerReviewRequest request)
        {
            int currentUserID;
            if (!TryGetCurrentUserID(out currentUserID))
            {
                return PeerReviewCommentsResponse.Failure("Your session has expired. Please sign in again.");
            }

            if (request == null || request.PeerReviewID <= 0)
            {
                return PeerReviewCommentsResponse.Failure("A valid peer review is required.");
            }

            // The reason is normalized before the database is opened: blank becomes null, other
            // text is trimmed and cut to 1,000 characters.
            string closeReason = NormalizeCloseReason(request.CloseReason);

            try
            {
                bool changed = false;

                using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
                {
                    ISecondOpinionDbContext db = unitOfWork.DbContext;

                    User currentUser = db.Users.SingleOrDefault(x => x.UserID == currentUserID);
                    PeerReview peerReview = db.PeerReviews.SingleOrDefault(x => x.PeerReviewID == request.PeerReviewID);

                    if (currentUser == null || peerReview == null)
                    {
                        return PeerReviewCommentsResponse.Failure("The peer review could not be found.");
                    }

                    if (!UserCanAccessPeerReview(unitOfWork, currentUser, peerReview) || !UserCanManagePeerReview(unitOfWork, currentUser, peerReview))
                    {
                        return PeerReviewCommentsResponse.Failure("You do not have permission to close this peer review.");
                    }

                    // Closing an already closed review changes nothing and sends no signal, but
                    // still returns the current list, so a repeated request succeeds.
                    if (peerReview.IsActive == true)
                    {
                        DateTime activityDateTime = DateTime.UtcNow;

                        // IsActive becomes null rather than false, which every open check on this
                        // page reads as closed; the closer, time and reason are kept on the review
                        // row.
                        peerReview.StatusID = PeerReviewStatuses.Closed;
                        peerReview.IsActive = null;
                        peerReview.ClosedByUserID = currentUserID;
                        peerReview.ClosedDateTime = activityDateTime;
                        peerReview.CloseReason = closeReason;

                        // The close activity has no PeerReviewCommentID, because it refers to the
                        // whole review.
                        PeerReviewActivity activity = new PeerReviewActivity
                        {
                            PeerReviewID = request.PeerReviewID,
                            ActivityTypeID = ActivityTypeClosed,
                            PerformedByUserID = currentUserID,
                            ActivityDateTime = activityDateTime
                        };

                        db.Add(activity);
                        db.SaveChanges();

                        UpdatePeerReviewLastActivity(peerReview, activity, activityDateTime);
                        MarkViewedInCurrentContext(db.PeerReviewUserStates, userState => db.Add(userState), request.PeerReviewID, currentUserID, activity.PeerReviewActivityID, activityDateTime);
                        db.SaveChanges();
                        changed = true;
                    }
                }

                if (changed)
                {
                    PeerReviewSignalRNotifier.NotifyActivityChanged();
                }

                return BuildCommentsResponse(request.PeerReviewID, currentUserID);
            }
            catch (Exception)
            {
                return PeerReviewCommentsResponse.Failure("The peer review could not be closed.");
            }
        }

        /// <summary>
        /// Builds the client view: non-deleted comments oldest first, with per-comment display
        /// names and permission flags, plus the review's state; access is checked again here
        /// because every web method ends by calling this.
        /// </summary>
        private static PeerReviewCommentsResponse BuildCommentsResponse(int peerReviewID, int currentUserID)
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                ISecondOpinionDbContext db = unitOfWork.DbContext;

                User currentUser = db.Users.SingleOrDefault(x => x.UserID == currentUserID);
                PeerReview peerReview = db.PeerReviews.SingleOrDefault(x => x.PeerReviewID == peerReviewID);

                if (currentUser == null || peerReview == null || !UserCanAccessPeerReview(unitOfWork, currentUser, peerReview))
                {
                    return PeerReviewCommentsResponse.Failure("The peer review could not be found, or you do not have access to it.");
                }

                // The projection selects only the columns needed, so the query reads no full
                // comment entities.
                var comments = db.PeerReviewComments
                    .Where(x => x.PeerReviewID == peerReviewID && !x.IsDeleted)
                    .OrderBy(x => x.CreatedDateTime)
                    .Select(x => new
                    {
                        x.PeerReviewCommentID,
                        x.ParentPeerReviewCommentID,
                        x.SectionKey,
                        x.SectionTitle,
                        x.CommentText,
                        x.CreatedByUserID,
                        x.CreatedDateTime,
                        x.ModifiedDateTime
                    })
                    .ToList();

                // The comments are already sorted by creation time, and Distinct over the
                // in-memory list keeps the order of first appearance, so the list runs in the
                // order of each author's first comment.
                List<int> authorIDs = comments.Select(x => x.CreatedByUserID).Distinct().ToList();

                Dictionary<int, int> authorAliases = new Dictionary<int, int>();
                // With comment authors 9, 4, 9 and 12, the aliases become 9 to 1, 4 to 2 and 12 to
                // 3.
                for (int i = 0; i < authorIDs.Count; i++)
                {
                    authorAliases[authorIDs[i]] = i + 1;
                }

                // Contains over the in-memory ID list becomes an IN filter, so only authors of the
                // listed comments are loaded; with no comments the list is empty and no user
                // matches.
                var users = db.Users
                    .Where(x => authorIDs.Contains(x.UserID))
                    .Select(x => new
                    {
                        x.UserID,
                        x.FirstName,
                        x.LastName,
                        x.QAAttr
                    })
                    .ToList();

                // Null name parts become empty before joining and trimming: a null first name with
                // "Lee" gives "Lee", and both null give an empty string, which later shows as
                // "Reviewer".
                Dictionary<int, string> authorNames = users.ToDictionary(
                    x => x.UserID,
                    x => ((x.FirstName ?? string.Empty) + " " + (x.LastName ?? string.Empty)).Trim());

                // These are the author IDs whose user row has QAAttr set; for them the real name
                // is used whoever is viewing.
                HashSet<int> qaAuthorIDs = new HashSet<int>(
                    users.Where(x => x.QAAttr).Select(x => x.UserID));

                bool viewerIsQA = currentUser.QAAttr;

                // The query above has already removed deleted rows, so this set holds exactly the
                // comments with live replies, matching the hasReplies check in the edit and delete
                // methods.
                HashSet<long> commentsWithReplies = new HashSet<long>(
                    comments
                        .Where(x => x.ParentPeerReviewCommentID.HasValue)
                        .Select(x => x.ParentPeerReviewCommentID.Value));

                // Open state, the current time and the edit window are read once, so every comment
                // in one response is judged against the same cutoff.
                bool isOpen = peerReview.IsActive == true;
                DateTime now = DateTime.UtcNow;
                int maxEditMinutes = GetMaxCommentEditMinutes();

                return new PeerReviewCommentsResponse
                {
                    Success = true,
                    Message = string.Empty,
                    IsOpen = isOpen,
                    IsReady = peerReview.IsReady,
                    CanComment = isOpen,
                    CanManage = UserCanManagePeerReview(unitOfWork, currentUser, peerReview),
                    LastActivityID = peerReview.LastActivityID.HasValue ? peerReview.LastActivityID.Value : 0,
                    LastActivityDateUtc = ToUtcClientValue(peerReview.LastActivityDateTime),
                    CloseReason = peerReview.CloseReason,
                    Comments = comments.Select(x =>
                    {
                        bool isMine = x.CreatedByUserID == currentUserID;
                        // This mirrors UserCanModifyComment: with a 15-minute window, a comment
                        // made 14.5 minutes ago can be changed and one made 15 minutes ago cannot.
                        // These flags only shape the client view, and edit and delete check again
                        // on the server.
                        bool canModify = isOpen && isMine && !commentsWithReplies.Contains(x.PeerReviewCommentID) && now.Subtract(x.CreatedDateTime).TotalMinutes < maxEditMinutes;
                        bool isQAAuthor = qaAuthorIDs.Contains(x.CreatedByUserID);
                        string rawAuthorName = authorNames.ContainsKey(x.CreatedByUserID) ? authorNames[x.CreatedByUserID] : string.Empty;

                        // Real names are shown only to QA viewers or for QA authors; others get an opaque placeholder.
                        string authorName;
                        if (isMine)
                        {
                            // The caller's own comments always show as "You", even to a viewer
                            // with QAAttr set.
                            authorName = "You";
                        }
                        else if (viewerIsQA || isQAAuthor)
                        {
                            authorName = !string.IsNullOrWhiteSpace(rawAuthorName) ? rawAuthorName : "Reviewer";
                        }
                        else
                        {
                            // Non-QA viewers see a placeholder numbered by the order of each
                            // author's first comment in this review; for example, the second
                            // distinct author shows as "User2".
                            authorName = "User" + authorAliases[x.CreatedByUserID];
                        }

                        // CanReply is the open state for every comment, replies included, and
                        // SavePeerReviewComment accepts any live comment as a parent, so replies
                        // can nest.
                        return new PeerReviewCommentInfo
                        {
                            PeerReviewCommentID = x.PeerReviewCommentID,
                            ParentPeerReviewCommentID = x.ParentPeerReviewCommentID,
                            SectionKey = x.SectionKey,
                            SectionTitle = x.SectionTitle,
                            CommentText = x.CommentText,
                            AuthorName = authorName,
                            IsMine = isMine,
                            CanReply = isOpen,
                            CanEdit = canModify,
                            CanDelete = canModify,
                            CreatedDateUtc = ToUtcClientValue(x.CreatedDateTime),
                            IsModified = x.ModifiedDateTime.HasValue,
                            ModifiedDateUtc = x.ModifiedDateTime.HasValue ? ToUtcClientValue(x.ModifiedDateTime.Value) : string.Empty
                        };
                    }).ToList()
                };
            }
        }

        /// <summary>
        /// Makes sure the author of the review's document has exactly one active user assignment,
        /// and returns whether anything changed. It only changes tracked entities and never saves;
        /// the caller saves. It throws InvalidOperationException when the author cannot be used.
        /// </summary>
        private static bool EnsureOriginalAuthorAssignment(UnitOfWorkScope unitOfWork, PeerReview peerReview, int assignedByUserID)
        {
            if (unitOfWork == null || peerReview == null)
            {
                throw new InvalidOperationException("The original document author could not be determined.");
            }

            ISecondOpinionDbContext db = unitOfWork.DbContext;

            // Include("Author") loads the author with the document, so one query gives both.
            Document document = db.Documents.Include("Author").SingleOrDefault(x => x.DocumentID == peerReview.DocumentID);
            User author = document == null ? null : document.Author;

            // The author must exist, have a positive ID and pass
            // PeerReviewAccessPolicy.IsEligibleUser; otherwise nothing is assigned and
            // SetPeerReviewReady shows the message.
            if (author == null || author.UserID <= 0 || !PeerReviewAccessPolicy.IsEligibleUser(author))
            {
                throw new InvalidOperationException("The original document author does not have an eligible active account and could not be assigned.");
            }

            // Sorting by ID makes the choice of which row to keep below repeatable.
            List<PeerReviewAssignment> authorAssignments = db.PeerReviewAssignments
                .Where(x =>
                    x.PeerReviewID == peerReview.PeerReviewID &&
                    x.RecipientType == PeerReviewAssignmentRecipientTypes.User &&
                    x.RecipientID == author.UserID)
                .OrderBy(x => x.PeerReviewAssignmentID)
                .ToList();

            // The earliest active row is kept: with rows 3 (inactive), 7 (active) and 9 (active),
            // row 7 is kept and row 9 is turned off by the loop below.
            PeerReviewAssignment keeper = authorAssignments.FirstOrDefault(x => x.IsActive);
            bool changed = false;
            DateTime now = DateTime.UtcNow;

            if (keeper == null)
            {
                // With no active row, the most recent existing row is reactivated with a new
                // assigner and time, and a new row is created only when the author has never been
                // assigned.
                keeper = authorAssignments.OrderByDescending(x => x.PeerReviewAssignmentID).FirstOrDefault();

                if (keeper == null)
                {
                    keeper = new PeerReviewAssignment
                    {
                        PeerReviewID = peerReview.PeerReviewID,
                        RecipientType = PeerReviewAssignmentRecipientTypes.User,
                        RecipientID = author.UserID,
                        IsActive = true,
                        AssignedByUserID = assignedByUserID,
                        AssignedDateTime = now
                    };

                    db.Add(keeper);
                }
                else
                {
                    keeper.IsActive = true;
                    keeper.AssignedByUserID = assignedByUserID;
                    keeper.AssignedDateTime = now;
                }

                changed = true;
            }

            // The reference comparison is enough because keeper is either one of these list
            // objects or a new row that is not in the list.
            foreach (PeerReviewAssignment assignment in authorAssignments.Where(x => x.IsActive && !object.ReferenceEquals(x, keeper)))
            {
                assignment.IsActive = false;
                changed = true;
            }

            return changed;
        }

        /// <summary>
        /// A null review returns false without calling the policy; a null user is passed on to the
        /// policy as it is.
        /// </summary>
        private static bool UserCanAccessPeerReview(UnitOfWorkScope unitOfWork, User user, PeerReview peerReview)
        {
            return peerReview != null && PeerReviewAccessPolicy.CanAccessReview(unitOfWork, user, peerReview.PeerReviewID);
        }

        /// <summary>
        /// Same shape as the access wrapper: a null review means no manage rights.
        /// </summary>
        private static bool UserCanManagePeerReview(UnitOfWorkScope unitOfWork, User user, PeerReview peerReview)
        {
            return peerReview != null && PeerReviewAccessPolicy.CanManageReview(unitOfWork, user, peerReview.PeerReviewID);
        }

        /// <summary>
        /// All the listed conditions must hold, and null inputs return false; the time test is
        /// strict, so a comment exactly at the window's limit can no longer be changed.
        /// </summary>
        private static bool UserCanModifyComment(PeerReviewComment comment, PeerReview peerReview, int currentUserID, bool hasReplies)
        {
            if (comment == null || peerReview == null || peerReview.IsActive != true || comment.IsDeleted || comment.CreatedByUserID != currentUserID || hasReplies)
            {
                return false;
            }

            // The window is read from configuration on every call, so a changed setting applies
            // from the next request.
            return DateTime.UtcNow.Subtract(comment.CreatedDateTime).TotalMinutes < GetMaxCommentEditMinutes();
        }

        /// <summary>
        /// The caller must have saved the activity already, so its ID is set, and must save again
        /// afterwards to store the pointer and the Version bump.
        /// </summary>
        private static void UpdatePeerReviewLastActivity(PeerReview peerReview, PeerReviewActivity activity, DateTime activityDateTime)
        {
            peerReview.LastActivityID = activity.PeerReviewActivityID;
            peerReview.LastActivityDateTime = activityDateTime;
            peerReview.Version += 1;
        }

        /// <summary>
        /// Non-positive IDs mean there is nothing to queue, so it returns without calling the
        /// notifier.
        /// </summary>
        private static void QueuePeerReviewCommentEmail(int peerReviewID, long activityID, int performedByUserID)
        {
            if (peerReviewID <= 0 || activityID <= 0 || performedByUserID <= 0)
            {
                return;
            }

            try
            {
                PeerReviewEmailNotifier.QueueComment(peerReviewID, activityID, performedByUserID);
            }
            catch (Exception)
            {
                // Email queue failures must never affect peer review comment saving.
            }
        }

        /// <summary>
        /// Same guard as the comment email; SetPeerReviewReady already skips this call when the
        /// activity ID is 0.
        /// </summary>
        private static void QueuePeerReviewReadyEmail(int peerReviewID, long currentActivityID, int performedByUserID)
        {
            if (peerReviewID <= 0 || currentActivityID <= 0 || performedByUserID <= 0)
            {
                return;
            }

            try
            {
                PeerReviewEmailNotifier.QueueReady(peerReviewID, currentActivityID, performedByUserID);
            }
            catch (Exception)
            {
                // Email queue failures must never affect peer review readiness changes.
            }
        }

        /// <summary>
        /// Finds the user's state row for the review and creates it through addUserState when it is
        /// missing; nothing is saved here. The viewed pointer only moves forward, the viewed time
        /// is always updated, and the result says whether the pointer advanced.
        /// </summary>
        private static bool MarkViewedInCurrentContext(
            System.Linq.IQueryable<PeerReviewUserState> userStates,
            Action<PeerReviewUserState> addUserState,
            int peerReviewID,
            int userID,
            long lastViewedActivityID,
            DateTime viewedDateTime)
        {
            // SingleOrDefault expects at most one state row per review and user pair, and throws
            // if there are more.
            PeerReviewUserState userState = userStates.SingleOrDefault(x =>
                x.PeerReviewID == peerReviewID &&
                x.UserID == userID);

            if (userState == null)
            {
                // With no earlier row, any positive ID counts as progress, because nothing had
                // been recorded before.
                bool hasUnreadActivity = lastViewedActivityID > 0;

                userState = new PeerReviewUserState
                {
                    PeerReviewID = peerReviewID,
                    UserID = userID,
                    LastViewedActivityID = lastViewedActivityID,
                    LastViewedDateTime = viewedDateTime
                };

                addUserState(userState);
                return hasUnreadActivity;
            }

            // A null stored pointer counts as 0, so the first positive ID always advances it.
            long previousViewedActivityID = userState.LastViewedActivityID.HasValue
                ? userState.LastViewedActivityID.Value
                : 0L;

            // With a stored value of 30, a request for 25 leaves 30 and returns false, while a
            // request for 35 stores 35 and returns true.
            if (lastViewedActivityID > previousViewedActivityID)
            {
                userState.LastViewedActivityID = lastViewedActivityID;
            }

            userState.LastViewedDateTime = viewedDateTime;
            return lastViewedActivityID > previousViewedActivityID;
        }

        /// <summary>
        /// Reads the user ID from session for both page events and static web methods. The result
        /// is false when there is no context, no session, no UserID entry, a value that does not
        /// parse, or a value that is not positive.
        /// </summary>
        private static bool TryGetCurrentUserID(out int currentUserID)
        {
            currentUserID = 0;

            // Static web methods have no page instance, so session is reached through
            // HttpContext.Current; EnableSession = true on the web methods is what makes Session
            // available there.
            HttpContext context = HttpContext.Current;
            if (context == null || context.Session == null || context.Session["UserID"] == null)
            {
                return false;
            }

            // The session value is parsed from its ToString form, so either a stored int or a
            // numeric string works.
            return int.TryParse(context.Session["UserID"].ToString(), out currentUserID) && currentUserID > 0;
        }

        private static bool TryNormalizeCommentText(string value, out string normalizedValue, out string validationMessage)
        {
            // CRLF and lone CR become LF before trimming and the length check, so each line break
            // counts as one character; text of 9,999 characters plus one CRLF passes at 10,000.
            normalizedValue = string.IsNullOrEmpty(value) ? string.Empty : value.Replace("\r\n", "\n").Replace("\r", "\n").Trim();

            if (normalizedValue.Length == 0)
            {
                validationMessage = "Please enter a comment.";
                return false;
            }

            // The limit counts UTF-16 code units after normalization, so one emoji usually counts
            // as two.
            if (normalizedValue.Length > 10000)
            {
                validationMessage = "Comments cannot exceed 10,000 characters.";
                return false;
            }

            validationMessage = string.Empty;
            return true;
        }

        private static string NormalizeSectionKey(string value)
        {
            // A blank key comes back empty, which SavePeerReviewComment rejects; other keys are
            // trimmed before being cut to 200 characters.
            value = string.IsNullOrWhiteSpace(value) ? string.Empty : value.Trim();
            if (value.Length > 200)
            {
                value = value.Substring(0, 200);
            }

            return value;
        }

        private static string NormalizeSectionTitle(string value)
        {
            // A blank title becomes "Form Section" rather than an error, and a longer one is cut
            // to 500 characters after trimming.
            value = string.IsNullOrWhiteSpace(value) ? "Form Section" : value.Trim();
            if (value.Length > 500)
            {
                value = value.Substring(0, 500);
            }

            return value;
        }

        private static string NormalizeCloseReason(string value)
        {
            // A blank reason becomes null, so a review closed without a reason stores null rather
            // than an empty string.
            value = string.IsNullOrWhiteSpace(value) ? null : value.Trim();
            if (value != null && value.Length > 1000)
            {
                value = value.Substring(0, 1000);
            }

            return value;
        }

        private static int GetMaxCommentEditMinutes()
        {
            int maxEditMinutes;
            // A missing, non-numeric, zero or negative setting falls back to 15 minutes; for
            // example, a value of "0" gives 15.
            string configuredValue = MiteRenBus.Instance.Configuration.AppSettings["MaxCommentEditMinutes"];
            if (!int.TryParse(configuredValue, out maxEditMinutes) || maxEditMinutes <= 0)
            {
                maxEditMinutes = 15;
            }

            return maxEditMinutes;
        }

        /// <summary>
        /// HtmlEncode escapes &lt;, &gt;, &amp; and quotes in the message, so the fixed error page
        /// shows the text as plain text inside its styled body.
        /// </summary>
        private static string BuildSnapshotErrorHtml(string message)
        {
            return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><meta name=\"viewport\" content=\"width=device-width,initial-scale=1\"></head><body style=\"font-family:Arial,sans-serif;padding:24px;color:#842029;background:#f8d7da;\">" +
                HttpUtility.HtmlEncode(message) +
                "</body></html>";
        }
    }
}
