/*
 * Turns one peer review's state into display-ready values for a list: status and readiness keys
 * and labels, a lowercase search string, sortable timestamps, ISO-style UTC timestamps for the
 * client, and a comment count with the right plural. Each derived property is computed on every
 * read from the settable fields, so it always reflects their current values.
 */
using System;

namespace SecondOpinion
{
    /// <summary>
    /// Flat view model for rendering the peer review list.
    /// </summary>
    public class PeerReviewListItemViewModel
    {
        public int PeerReviewID { get; set; }
        public int ReviewRound { get; set; }
        public bool IsOpen { get; set; }
        public bool IsReady { get; set; }
        public bool IsUnread { get; set; }
        public bool IsStartedByCurrentUser { get; set; }
        public DateTime StartedDateTime { get; set; }
        public DateTime LastActivityDateTime { get; set; }
        public int CommentCount { get; set; }

        public string StatusKey { get { return IsOpen ? "open" : "closed"; } }
        public string StatusText { get { return IsOpen ? "Open" : "Closed"; } }
        public string ReadyKey { get { return IsReady ? "ready" : "not-ready"; } }
        public string ReadyText { get { return IsReady ? "Ready" : "Not Ready"; } }
        /// <summary>
        /// Joins the ID, the round and both labels, then lowercases the result. For example, ID 12,
        /// round 2, open and not ready gives "peer review 12 round 2 open not ready".
        /// </summary>
        public string SearchText { get { return ("peer review " + PeerReviewID + " round " + ReviewRound + " " + StatusText + " " + ReadyText).ToLowerInvariant(); } }

        /// <summary>
        /// Fixed-width digit strings, so plain string comparison sorts them in chronological order.
        /// </summary>
        public string ActivitySortValue { get { return LastActivityDateTime.ToString("yyyyMMddHHmmss"); } }
        public string StartedSortValue { get { return StartedDateTime.ToString("yyyyMMddHHmmss"); } }

        public string StartedDateUtc { get { return ToUtcClientValue(StartedDateTime); } }
        public string LastActivityDateUtc { get { return ToUtcClientValue(LastActivityDateTime); } }

        private static string ToUtcClientValue(DateTime value)
        {
            // SpecifyKind only relabels the stored clock value as UTC without shifting it, so the
            // output with its Z suffix assumes the value already holds UTC time.
            return DateTime.SpecifyKind(value, DateTimeKind.Utc).ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'", global::System.Globalization.CultureInfo.InvariantCulture);
        }
        public string CommentCountDisplay
        {
            get
            {
                if (CommentCount == 0) return "No comments";
                return CommentCount == 1 ? "1 comment" : CommentCount + " comments";
            }
        }
    }
}
