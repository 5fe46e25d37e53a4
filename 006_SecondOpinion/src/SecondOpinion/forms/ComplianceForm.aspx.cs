/*
 * Builds a compliance page for one user and one document type, both read from an encrypted query
 * value that GetLoadingInfoFromQString decrypts and parses into a LoadingInfo. Page_Load sends
 * signed-out visitors to the sign-in page, then fills hidden fields and text inputs from the
 * database inside one UnitOfWorkScope. It binds the form's transaction history to a list view
 * through ComplianceFormTransactionLog. It then works out the signature state from the newest
 * user-signed and officer-signed transactions. Every signature and date text uses the date format
 * taken from the signed-in user's default site.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using SecondOpinion.Bus;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using S3DSEncDec;

namespace SecondOpinion.forms {
    public partial class ComplianceForm : System.Web.UI.Page {
        /// <summary>
        /// Reads the signed-in user's id from session state, or gives -1 when the session holds no
        /// "UserID"; Page_Load treats -1 as signed out.
        /// </summary>
        public int CurrentUserID
        {
            get
            {
                if (Session["UserID"] != null)
                    return Convert.ToInt32(Session["UserID"]);
                else
                    return -1;
            }
        }

        /// <summary>
        /// Caches the assembly version string after the first read, for the life of this page
        /// instance.
        /// </summary>
        private string _Version;

        public string Version
        {
            get
            {
                if (_Version == null)
                {
                    _Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
                return _Version;
            }
        }

        protected void Page_Load(object sender, EventArgs e) {
            // One scope serves every database query below and is disposed when Page_Load ends.
            using (var scope = new UnitOfWorkScope()) {
                // A null result means the query value was missing or could not be decrypted, and
                // the page is then left with its default control values.
                var loadingInfo = this.GetLoadingInfoFromQString();
                if (loadingInfo != null) {
                    // Send signed-out visitors to the sign-in page and bring them back here afterwards
                    if (CurrentUserID == -1) {
                        S3DS S3DS1 = new S3DS();
                        // Re-encrypts the user id and document type id as
                        // "userid=..&doctypeid=..", the same layout GetLoadingInfoFromQString
                        // parses, so after sign-in this page can rebuild the same LoadingInfo.
                        string returnUrl = String.Concat("/forms/ComplianceForm.aspx?loadinginfo=", HttpUtility.UrlEncode(S3DS1.EncryptData(String.Concat("userid=", loadingInfo.UserId, "&doctypeid=", loadingInfo.ComplianceDocTypeId))));
                        // Response.Redirect with only a URL ends the response, so the rest of
                        // Page_Load does not run for signed-out visitors.
                        this.Page.Response.Redirect(String.Concat(this.Page.ResolveUrl("~/signin.aspx"), "?returnurl=", returnUrl));
                    }

                    var currentUser = scope.DbContext.Users.Where(x => x.UserID == CurrentUserID).FirstOrDefault();
                    if (currentUser != null) {
                        // Any exception while reading the default site's date format is ignored,
                        // and hfDateFormat keeps its prior value.
                        try {
                            hfDateFormat.Value = currentUser.DefaultSite.DateFormat;
                        } catch (Exception) {
                        }
                    }

                    DocumentType docType = scope.DbContext.DocumentTypes.Where(x => x.DocumentTypeID == loadingInfo.ComplianceDocTypeId).FirstOrDefault();
                    if (docType != null) {
                        // Gives the client a path of the form "/forms/" plus the document type's
                        // view page name; the field is left unset when the document type id
                        // matches no row.
                        hfComplianceDocTypeForm.Value = String.Concat("/forms/", docType.ViewPageName);
                    }
                    // Check that the current user is the same as the user id on the user reference form
                    var isUserOwner = (CurrentUserID == loadingInfo.UserId);
                    // Stored as the bool's text ("True" or "False"), like the other flag fields
                    // below.
                    hfIsCurrentUserOwner.Value = isUserOwner.ToString();

                    // Set the default expiration date for one year from today
                    txtExpirationDt.Text = DateTime.Now.AddYears(1).ToString(hfDateFormat.Value);

                    var complianceForm = scope.DbContext.ComplianceForms.Where(x =>
                            x.User.UserID == loadingInfo.UserId &&
                            x.DocumentType.DocumentTypeID == loadingInfo.ComplianceDocTypeId
                        ).FirstOrDefault();

                    if (complianceForm != null) {
                        hfComplianceFormId.Value = complianceForm.ComplianceID.ToString();

                        // Newest first by transaction id, so each FirstOrDefault below picks the
                        // transaction with the highest id.
                        var transactionLogs = scope.DbContext.ComplianceFormTransactions
                            .Where(x => x.ComplianceForm.ComplianceID == complianceForm.ComplianceID)
                            .OrderByDescending(x => x.ComplianceFormTransactionID)
                            .ToList();

                        // Select is lazy, so each log entry is built when DataBind enumerates the
                        // sequence.
                        var comformFormTransactionLogs = transactionLogs
                            .Select(x => new ComplianceFormTransactionLog(x, hfDateFormat.Value));

                        lstvComplianceFormTransactionLog.DataSource = comformFormTransactionLogs;
                        lstvComplianceFormTransactionLog.DataBind();
                        if (!isUserOwner) {
                            // For a viewer who is not the owner, first shows the latest user
                            // signature and the first officer signature found, in descending id
                            // order, whose date is after it. The active-form block below can
                            // overwrite these fields.
                            var lastUserSignedComplianceTransaction = transactionLogs
                                                .Where(x => x.Action == ComplianceTransactionActions.SetUserSigned.ToString())
                                                .FirstOrDefault();

                            if (lastUserSignedComplianceTransaction != null) {
                                txtUserSignature.Value = txtUserSignedName.Value = String.Concat(lastUserSignedComplianceTransaction.Author.FirstName, " ", lastUserSignedComplianceTransaction.Author.LastName);
                                txtUserSignedDate.Value = lastUserSignedComplianceTransaction.Date.ToString(String.Concat(hfDateFormat.Value, " HH:mm"));
                                // Compares dates, not ids. With a user signature on 1 March, an
                                // officer signature on 5 March is shown and one on 20 February is
                                // not.
                                var lastComplianceOfficerSignedAfterUserSigned = transactionLogs.Where(x =>
                                    x.Action == ComplianceTransactionActions.SetComplianceOfficerSigned.ToString() &&
                                    x.Date > lastUserSignedComplianceTransaction.Date
                                ).FirstOrDefault();
                                if (lastComplianceOfficerSignedAfterUserSigned != null) {
                                    txtAdminSignedSignature.Value = txtAdminSignedName.Value = String.Concat(lastComplianceOfficerSignedAfterUserSigned.Author.FirstName, " ", lastComplianceOfficerSignedAfterUserSigned.Author.LastName);
                                    txtAdminSignedDate.Value = lastComplianceOfficerSignedAfterUserSigned.Date.ToString(String.Concat(hfDateFormat.Value, " HH:mm"));
                                }
                            }
                        }
                        // Only an active form gets signature flags; an inactive form sets just the
                        // active flag to "False".
                        if (complianceForm.IsActive) {
                            hfIsActiveComplianceForm.Value = true.ToString();
                            bool isComplianceFormUserSigned = false;
                            bool isComplianceFormOfficerSigned = false;

                            var lastSetUserSignedComplianceFormTransaction = transactionLogs
                                .Where(x => x.Action == ComplianceTransactionActions.SetUserSigned.ToString())
                                .OrderByDescending(x => x.ComplianceFormTransactionID)
                                .FirstOrDefault();

                            var lastSetComplianceOfficerSignedTransaction = transactionLogs
                                .Where(x => x.Action == ComplianceTransactionActions.SetComplianceOfficerSigned.ToString())
                                .OrderByDescending(x => x.ComplianceFormTransactionID)
                                .FirstOrDefault();

                            // True when the user's expiration date is now or earlier; the
                            // comparison does not subtract or add a year.
                            var isMoreThanAYearPastExpiration = complianceForm.User.ExpirationDt <= DateTime.Now;
                            if (isMoreThanAYearPastExpiration) {
                                // Once expired, a user signature counts only if no officer
                                // signature exists or it has the higher id. For example, user id
                                // 12 and officer id 9 mark it user-signed, and officer id 15 does
                                // not. The officer flag is always false here.
                                if (lastSetUserSignedComplianceFormTransaction != null && (lastSetComplianceOfficerSignedTransaction == null || lastSetUserSignedComplianceFormTransaction.ComplianceFormTransactionID > lastSetComplianceOfficerSignedTransaction.ComplianceFormTransactionID)) {
                                    isComplianceFormUserSigned = true;
                                    txtUserSignature.Value = txtUserSignedName.Value = String.Concat(lastSetUserSignedComplianceFormTransaction.Author.FirstName, " ", lastSetUserSignedComplianceFormTransaction.Author.LastName);
                                    txtUserSignedDate.Value = lastSetUserSignedComplianceFormTransaction.Date.ToString(String.Concat(hfDateFormat.Value, " HH:mm"));
                                }
                                isComplianceFormOfficerSigned = false;
                            } else {
                                // Before expiry, any user signature counts, and an officer
                                // signature counts only when it has a higher id than that user
                                // signature. For example, user id 12 and officer id 15 mark both
                                // as signed, while officer id 9 leaves only the user flag true.
                                if (lastSetUserSignedComplianceFormTransaction != null) {
                                    isComplianceFormUserSigned = true;
                                    txtUserSignature.Value = txtUserSignedName.Value = String.Concat(lastSetUserSignedComplianceFormTransaction.Author.FirstName, " ", lastSetUserSignedComplianceFormTransaction.Author.LastName);
                                    txtUserSignedDate.Value = lastSetUserSignedComplianceFormTransaction.Date.ToString(String.Concat(hfDateFormat.Value, " HH:mm"));
                                }
                                if (lastSetComplianceOfficerSignedTransaction != null && lastSetUserSignedComplianceFormTransaction != null && lastSetComplianceOfficerSignedTransaction.ComplianceFormTransactionID > lastSetUserSignedComplianceFormTransaction.ComplianceFormTransactionID) {
                                    isComplianceFormOfficerSigned = true;
                                    txtAdminSignedSignature.Value = txtAdminSignedName.Value = String.Concat(lastSetComplianceOfficerSignedTransaction.Author.FirstName, " ", lastSetComplianceOfficerSignedTransaction.Author.LastName);
                                    txtAdminSignedDate.Value = lastSetComplianceOfficerSignedTransaction.Date.ToString(String.Concat(hfDateFormat.Value, " HH:mm"));
                                }
                            }
                            hfIsUserSigned.Value = isComplianceFormUserSigned.ToString();
                            hfIsAdminSigned.Value = isComplianceFormOfficerSigned.ToString();
                        } else {
                            hfIsActiveComplianceForm.Value = false.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decrypts the "loadinginfo" request value and parses it as a query string holding
        /// "userid" and "doctypeid". Returns null when the value is absent or both decrypt attempts
        /// fail.
        /// </summary>
        public LoadingInfo GetLoadingInfoFromQString() {
            LoadingInfo loadingInfo = null;
            if (Request["loadinginfo"] != null) {
                string encodedQueryString = Request["loadinginfo"].ToString();
                S3DS S3DS1 = new S3DS();
                string loadingInfoString = "";
                // The raw value is tried first, then a URL-decoded copy. A failure in both leaves
                // loadingInfoString empty, so no LoadingInfo is built.
                try {
                    loadingInfoString = S3DS1.DecryptData(encodedQueryString);
                } catch (Exception) {
                    // If the first decrypt call fails, don't do anything
                    // Attach a decrypt call with UrlDecoding around the encodedQueryString paramater
                    try {
                        loadingInfoString = S3DS1.DecryptData(HttpUtility.UrlDecode(encodedQueryString));
                    } catch (Exception) {
                    }
                }
                if (!String.IsNullOrEmpty(loadingInfoString)) {
                    NameValueCollection queryString = HttpUtility.ParseQueryString(loadingInfoString);
                    // Convert.ToInt32 on a missing key yields 0, so an absent "userid" or
                    // "doctypeid" becomes 0. A non-numeric value throws a FormatException.
                    loadingInfo = new LoadingInfo {
                        UserId = Convert.ToInt32(queryString["userid"]),
                        ComplianceDocTypeId = Convert.ToInt32(queryString["doctypeid"])
                    };
                }
            }
            return loadingInfo;
        }

        /// <summary>
        /// Carries the user id and compliance document type id that pick the compliance form to
        /// load.
        /// </summary>
        public class LoadingInfo {
            public int UserId { get; set; }
            public int ComplianceDocTypeId { get; set; }
        }

        /// <summary>
        /// Row model for the transaction history list view. Action holds an HTML fragment whose
        /// names and patient text are HTML-encoded, and ActionDate holds the formatted date and
        /// time.
        /// </summary>
        public class ComplianceFormTransactionLog {
            public string Action { get; set; }
            public string ActionDate { get; set; }

            public ComplianceFormTransactionLog(ComplianceFormTransaction x, string dateFormat) {
                // Appends " HH:mm" to the site date format, so a format of "dd/MM/yyyy" gives text
                // like "05/03/2024 14:30".
                this.ActionDate = x.Date.ToString(String.Concat(dateFormat, " HH:mm"));
                ComplianceTransactionActions transactionAction;
                // If the stored action text is not a name of ComplianceTransactionActions, or is a
                // name the switch has no case for, Action stays null.
                if (Enum.TryParse(x.Action, out transactionAction)) {
                    switch (transactionAction) {
                        case ComplianceTransactionActions.SetActive:
                            this.Action = "Set Active";
                            break;
                        case ComplianceTransactionActions.SetNonActive:
                            this.Action = "Set Non-Active";
                            break;
                        case ComplianceTransactionActions.SetUserSigned:
                            // The user-signed entry names the transaction's User, while the
                            // officer entry below names its Author.
                            this.Action = String.Concat("User Signed: <span class='signature'>", HttpUtility.HtmlEncode(x.User.FirstName), " ", HttpUtility.HtmlEncode(x.User.LastName), "</span>");
                            break;
                        case ComplianceTransactionActions.SetComplianceOfficerSigned:
                            this.Action = String.Concat("Compliance Officer Signed: <span class='signature'>", HttpUtility.HtmlEncode(x.Author.FirstName), " ", HttpUtility.HtmlEncode(x.Author.LastName), "</span>");
                            break;
                        case ComplianceTransactionActions.UpdateUserExpiration:
                            // DateTime.MinValue here marks a removed expiration rather than a real
                            // date.
                            if (x.UserExpirationDate == DateTime.MinValue) {
                                this.Action = "User expiration has been removed";
                            } else {
                                this.Action = "User expiration updated to " + x.UserExpirationDate.ToString(dateFormat);
                            }
                            break;
                        case ComplianceTransactionActions.AddUserAccessToPatient:
                            this.Action = String.Concat(HttpUtility.HtmlEncode(x.Author.FirstName), " ", HttpUtility.HtmlEncode(x.Author.LastName), " added user access to patient: ", HttpUtility.HtmlEncode(x.AccessToPatient));
                            break;
                        case ComplianceTransactionActions.RemoveUserAccessToPatient:
                            // With no author, the text treats the patient as having removed the
                            // access themselves.
                            if (x.Author == null) {
                                this.Action = String.Concat(HttpUtility.HtmlEncode(x.AccessToPatient), " removed user access to themselves");
                            } else {
                                this.Action = String.Concat(HttpUtility.HtmlEncode(x.Author.FirstName), " ", HttpUtility.HtmlEncode(x.Author.LastName), " removed user access to patient: ", HttpUtility.HtmlEncode(x.AccessToPatient));
                            }
                            break;
                        case ComplianceTransactionActions.SetComplianceOfficerDenied:
                            this.Action = String.Concat(HttpUtility.HtmlEncode(x.Author.FirstName), " ", HttpUtility.HtmlEncode(x.Author.LastName), " denied extension.");
                            break;
                    }
                }
            }
        }
    }
}
