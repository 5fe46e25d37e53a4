/*
 * Defines the request and response data types for peer-review comment operations. Every request
 * derives from PeerReviewRequest, so each one carries a PeerReviewID. Every response derives from
 * PeerReviewBasicResponse, whose Success and Message pair is set through static factory methods.
 * The derived responses hide Failure with `new`, so a failure call made through the derived class
 * returns that derived type with its extra fields at safe defaults.
 */
using System.Collections.Generic;

namespace MiteRen
{
    /// <summary>
    /// Base request for PeerReview Comments APIs
    /// </summary>
    public class PeerReviewRequest
    {
        public int PeerReviewID { get; set; }
    }

    /// <summary>
    /// Create a brand new comment (or a reply to an existing comment) for a PeerReview
    /// </summary>
    public class SavePeerReviewCommentRequest
        : PeerReviewRequest
    {
        public string SectionKey { get; set; }

        public string SectionTitle { get; set; }

        /// <summary>
        /// Null for a new top-level comment; set to an existing comment's ID when the request is a
        /// reply, as the class summary describes.
        /// </summary>
        public long? ParentPeerReviewCommentID { get; set; }

        public string CommentText { get; set; }
    }

    /// <summary>
    /// Edit the contents of a comment
    /// </summary>
    public class EditPeerReviewCommentRequest
        : PeerReviewRequest
    {
        public long PeerReviewCommentID { get; set; }

        public string CommentText { get; set; }
    }

    /// <summary>
    /// Delete a Peer Review Comment
    /// </summary>
    public class DeletePeerReviewCommentRequest
        : PeerReviewRequest
    {
        public long PeerReviewCommentID { get; set; }
    }

    public class MarkPeerReviewViewedRequest
        : PeerReviewRequest
    {
        /// <summary>
        /// A long activity ID, the same type as LastActivityID on PeerReviewCommentsResponse.
        /// </summary>
        public long LastViewedActivityID { get; set; }
    }

    public class SetPeerReviewReadyRequest
        : PeerReviewRequest
    {
        public bool IsReady { get; set; }
    }

    public class ClosePeerReviewRequest
        : PeerReviewRequest
    {
        public string CloseReason { get; set; }
    }

    /// <summary>
    /// Information about a peer review comment.
    /// </summary>    
    public class PeerReviewCommentInfo
    {
        public long PeerReviewCommentID { get; set; }

        public long? ParentPeerReviewCommentID { get; set; }

        public string SectionKey { get; set; }

        public string SectionTitle { get; set; }

        public string CommentText { get; set; }

        public string AuthorName { get; set; }

        public bool IsMine { get; set; }

        public bool CanReply { get; set; }

        public bool CanEdit { get; set; }

        public bool CanDelete { get; set; }

        /// <summary>
        /// Dates travel as strings rather than DateTime, so their format is whatever the code
        /// filling them produces.
        /// </summary>
        public string CreatedDateUtc { get; set; }

        public bool IsModified { get; set; }
    
        /// <summary>
        /// Read together with IsModified.
        /// </summary>
        public string ModifiedDateUtc { get; set; }
    }

    public class PeerReviewBasicResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// Message is set to an empty string rather than left null, so callers can use it without a
        /// null check.
        /// </summary>
        public static PeerReviewBasicResponse SuccessResult()
        {
            return new PeerReviewBasicResponse
            {
                Success = true,
                Message = string.Empty
            };
        }

        public static PeerReviewBasicResponse Failure(string message)
        {
            return new PeerReviewBasicResponse
            {
                Success = false,
                Message = message
            };
        }
    }

    /// <summary>
    /// A response that is a list of comments.
    /// </summary>    
    public class PeerReviewCommentsResponse
        : PeerReviewBasicResponse
    {
        public bool IsOpen { get; set; }

        public bool IsReady { get; set; }

        public bool CanComment { get; set; }

        public bool CanManage { get; set; }

        public long LastActivityID { get; set; }

        public string LastActivityDateUtc { get; set; }

        public string CloseReason { get; set; }

        public List<PeerReviewCommentInfo> Comments { get; set; }

        /// <summary>
        /// Hides the base Failure through `new`, so calling it on this type yields a comments
        /// response. Comments is set to an empty list instead of null, so callers can enumerate it
        /// straight away. The flags stay false, LastActivityID stays 0 and the strings stay null.
        /// </summary>
        public static new PeerReviewCommentsResponse Failure(string message)
        {
            return new PeerReviewCommentsResponse
            {
                Success = false,
                Message = message,
                Comments = new List<PeerReviewCommentInfo>()
            };
        }
    }

    /// <summary>
    /// Response for marking a peer review as viewed
    /// </summary>
    public class PeerReviewMarkViewedResponse
        :PeerReviewBasicResponse
    {
        public bool WasUnread { get; set; }

        public static PeerReviewMarkViewedResponse SuccessResult(bool wasUnread)
        {
            return new PeerReviewMarkViewedResponse
            {
                Success = true,
                Message = string.Empty,
                WasUnread = wasUnread
            };
        }

        /// <summary>
        /// Hides the base Failure; WasUnread is forced to false on failure.
        /// </summary>
        public static new PeerReviewMarkViewedResponse Failure(string message)
        {
            return new PeerReviewMarkViewedResponse
            {
                Success = false,
                Message = message,
                WasUnread = false
            };
        }
    }
}
