/*
 * Serves a picker page for choosing images for a Peer Review source document, plus two JSON page
 * methods that the picker calls back. Page_Load checks the document ID and the user's picker
 * access. It then reuses or issues a per-session request token of the form
 * userID:documentID:random, stores it in session and exposes it through RequestToken.
 * GetImageCatalog and ValidateSelection both go through Execute, which accepts a call only when
 * the passed token equals the session token and that token's prefix matches the current user and
 * the passed document. Failures become a page error or a failed response rather than an exception.
 */
using System;
using System.Web;

namespace SecondOpinion.CommCenter
{
    public class PeerReviewImagesPage : SOBasePage
    {
        /// <summary>
        /// One session slot holds the picker token, so opening the picker for another document
        /// replaces it, and only the most recently opened user/document pair can then call the page
        /// methods.
        /// </summary>
        private const string TokenSessionKey = "PeerReviewImagePicker.RequestToken";

        /// <summary>
        /// Set to true only at the end of the try block, after access validation and token setup
        /// succeed; every failure path sets PageError instead.
        /// </summary>
        protected bool IsAvailable { get; private set; }
        protected string PageError { get; private set; }
        protected string RequestToken { get; private set; }
        protected int SourceDocumentID { get; private set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            PreventCaching();
            // Allows the picker to be framed only by same-origin pages.
            Response.AddHeader("X-Frame-Options", "SAMEORIGIN");
            Security.VerifyUserIsAuthenticated();

            int sourceDocumentID;
            // Missing, non-numeric, zero or negative IDs stop here with IsAvailable left false;
            // for example, documentid=abc and documentid=0 both give this error.
            if (!int.TryParse(Request["documentid"], out sourceDocumentID) || sourceDocumentID <= 0)
            {
                PageError = "A valid source document is required.";
                return;
            }

            SourceDocumentID = sourceDocumentID;

            try
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    User currentUser = PeerReviewAssignmentSelectionService.GetCurrentUser(scope);
                    PeerReviewImageSelectionService.ValidatePickerAccess(scope, currentUser, SourceDocumentID);

                    // The prefix binds the token to this user and document: user 12 with document
                    // 345 gives "12:345:", followed by a 32-hex-digit GUID.
                    string tokenPrefix = currentUser.UserID + ":" + SourceDocumentID + ":";
                    RequestToken = Session[TokenSessionKey] as string;
                    // A token that already carries this prefix is kept, so reloading the page does
                    // not invalidate the token an open picker holds; otherwise a new token
                    // overwrites the session value.
                    if (string.IsNullOrEmpty(RequestToken) || !RequestToken.StartsWith(tokenPrefix, StringComparison.Ordinal))
                    {
                        RequestToken = tokenPrefix + Guid.NewGuid().ToString("N");
                        Session[TokenSessionKey] = RequestToken;
                    }

                    IsAvailable = true;
                }
            }
            catch (UnauthorizedAccessException)
            {
                PageError = "You do not have permission to select images for this Peer Review.";
            }
            catch (ArgumentException ex)
            {
                PageError = ex.Message;
            }
            catch (Exception)
            {
                PageError = "Unable to load the image picker. Please close it and try again.";
            }
        }

        [System.Web.Services.WebMethod(EnableSession = true)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public static PeerReviewImagePickerResponse GetImageCatalog(string requestToken, int sourceDocumentID)
        {
            return Execute(requestToken, sourceDocumentID, null, false);
        }

        [System.Web.Services.WebMethod(EnableSession = true)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public static PeerReviewImagePickerResponse ValidateSelection(string requestToken, int sourceDocumentID, int[] documentIDs)
        {
            return Execute(requestToken, sourceDocumentID, documentIDs, true);
        }

        /// <summary>
        /// Shared body of both page methods: validate picks ValidateSelection, otherwise the
        /// catalog is loaded, and documentIDs is used only when validate is true.
        /// </summary>
        private static PeerReviewImagePickerResponse Execute(string requestToken, int sourceDocumentID, int[] documentIDs, bool validate)
        {
            // Page methods are static, so caching is turned off through HttpContext.Current rather
            // than the page's Response.
            PreventCaching();

            try
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    User currentUser = PeerReviewAssignmentSelectionService.GetCurrentUser(scope);
                    // A null current user maps to user ID 0, which IsValidToken rejects, so such
                    // calls get the expired-session failure.
                    bool tokenIsValid = IsValidToken(requestToken, currentUser == null ? 0 : currentUser.UserID, sourceDocumentID);
                    if (!tokenIsValid)
                    {
                        return PeerReviewImagePickerResponse.Fail("Your session has expired or the request is invalid. Close the picker and reopen it.");
                    }

                    if (validate)
                    {
                        return new PeerReviewImagePickerResponse
                        {
                            Success = true,
                            Selection = PeerReviewImageSelectionService.ValidateSelection(scope, currentUser, sourceDocumentID, documentIDs)
                        };
                    }

                    return new PeerReviewImagePickerResponse
                    {
                        Success = true,
                        Catalog = PeerReviewImageSelectionService.LoadCatalog(scope, currentUser, sourceDocumentID)
                    };
                }
            }
            catch (ArgumentException ex)
            {
                // Argument errors are returned with their own message, while other unexpected
                // exceptions get fixed text, so their details are not sent to the client.
                return PeerReviewImagePickerResponse.Fail(ex.Message);
            }
            catch (UnauthorizedAccessException)
            {
                return PeerReviewImagePickerResponse.Fail("You no longer have permission to select images for this Peer Review.");
            }
            catch (Exception)
            {
                return PeerReviewImagePickerResponse.Fail("Unable to process the image selection. Please close the picker and try again.");
            }
        }

        /// <summary>
        /// True only when the session holds a token, that token starts with
        /// userID:sourceDocumentID:, and the client's token equals it exactly (ordinal). A token
        /// issued for document 345 fails a call that passes sourceDocumentID 346, because the
        /// prefix is built from the passed ID.
        /// </summary>
        private static bool IsValidToken(string requestToken, int userID, int sourceDocumentID)
        {
            HttpContext context = HttpContext.Current;
            // No request context, no session, a non-positive ID or an empty token rejects the call
            // before the session is read.
            if (context == null || context.Session == null || userID <= 0 || sourceDocumentID <= 0 || string.IsNullOrEmpty(requestToken))
            {
                return false;
            }

            string expectedToken = context.Session[TokenSessionKey] as string;
            string tokenPrefix = userID + ":" + sourceDocumentID + ":";
            return !string.IsNullOrEmpty(expectedToken)
                && expectedToken.StartsWith(tokenPrefix, StringComparison.Ordinal)
                && string.Equals(expectedToken, requestToken, StringComparison.Ordinal);
        }

        /// <summary>
        /// Does nothing outside a request; otherwise marks the response no-cache and no-store.
        /// </summary>
        private static void PreventCaching()
        {
            if (HttpContext.Current == null) return;
            HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            HttpContext.Current.Response.Cache.SetNoStore();
        }
    }
}
