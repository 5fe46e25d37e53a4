/*
 * Shows a patient which users can access their record and sets that page up for removing access.
 * The patient is identified by an encrypted "loadinginfo" query value. Page_Load decrypts it
 * through GetLoadingInfoFromQString and loads the patient inside one unit-of-work scope, then
 * picks one of three paths. A patient without their own user account must enter an emailed
 * AuthCode: it is requested on the first GET and checked on postback. A patient with an account
 * must already be signed in as that user. Anyone else is signed out and sent to sign-in with a
 * return URL back here. Visible sections are switched by adding or removing their CSS display
 * style.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using System.Web.Services;
using System.Web.Security;
using LanraZo.Util;
using System.Web.UI.HtmlControls;
using S3DSEncDec;
using System.Collections.Specialized;
using System.Net.Http;

namespace SecondOpinion.forms
{
public partial class PatientACL : System.Web.UI.Page
{
    /// <summary>
    /// One row bound to lstvUserPatientAccess: the user's display name and id.
    /// </summary>
    public class PatientUserAccessInfo
    {
        public string User { get; set; }
        public int UserId { get; set; }
    }

    /// <summary>
    /// Values decoded from the encrypted query string: the patient id, and whether French text is
    /// used.
    /// </summary>
    public class LoadingInfo
    {
        public int PatientId { get; set; }
        public bool UseFrench { get; set; }
    }

    /// <summary>
    /// Reads the session "UserID" as an int and returns -1 when it is absent, which Page_Load
    /// excludes before comparing ids.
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

    private string _Version;
    /// <summary>
    /// Computed on first read and then cached in _Version for the life of this page instance.
    /// </summary>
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

    protected void Page_Load(object sender, EventArgs e)
    {
        using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
        {
            // The strategy is that we will always check who the user is, whether he is authenticated at all.
            // If so, we will determine whether this user is a patient and which patient it is. 
            // At that point, the user will either be accepted (because yes, the patient passed the AuthCode thing), 
            // or it will be forced to select a another user with a special "return to this page" link, which will flow back here.

            LoadingInfo loadingInfo = GetLoadingInfoFromQString();

            // If loadinginfo is missing or cannot be decrypted, or the patient id is not found, no
            // control is changed by this method.
            if (loadingInfo != null)
            {
                Patient patient = unitOfWork.DbContext.Patients.Where(x => x.PatientID == loadingInfo.PatientId).FirstOrDefault();

                if (patient != null)
                {
                    bool isAllowedToSeePage = false;

                    // A null PatientUser means the patient has no login of its own, so access is
                    // gated by a one-time AuthCode instead.
                    if (patient.PatientUser == null)
                    {
                        bool patientPassedAuthCode = false;

                        if (IsPostBack)
                        {
                            // form was submitted with an AuthCode

                            if (!string.IsNullOrEmpty(txtAuthCode.Text))
                            {
                                // A match needs the entered text, ObjectIdType "Patient" and this
                                // patient's id, so a code issued for another object does not pass.
                                AuthCode authCode = unitOfWork.DbContext.AuthCodes.Where(x =>
                                    x.Code == txtAuthCode.Text &&
                                    x.ObjectIdType == "Patient" &&
                                    x.ObjectId == patient.PatientID
                                ).FirstOrDefault();

                                patientPassedAuthCode = (authCode != null);

                                if (authCode != null)
                                {
                                    // Deleting the matched code makes it single-use: a later
                                    // postback with the same text finds no row and fails.
                                    unitOfWork.DbContext.Remove(authCode);
                                    unitOfWork.DbContext.SaveChanges();
                                }
                            }
                        }
                        else
                        {
                            // page was just loaded, send an AuthCode by email to the user

                            ComplianceFormTransactionHandler txProcessor = new ComplianceFormTransactionHandler();
                            // Each non-postback load asks the compliance transaction handler for a
                            // PatientRequestAuthCode notification for this one patient, so
                            // reloading the page requests another.
                            List<Patient> patients = new List<Patient>() {patient};
                            txProcessor.sendNotification(unitOfWork, null, null, ComplianceTransactionActions.PatientRequestAuthCode,
                                                         patients, null);
                        }

                        isAllowedToSeePage = patientPassedAuthCode;
                    }
                    else
                    {
                        // the patient already has an account, we have to decide whether to redirect to a new URL or tell the user he is the wrong who

                        if (CurrentUserID > -1 && CurrentUserID == patient.PatientUser.UserID)
                        {
                            // they're logged in as the patient, NP!
                            isAllowedToSeePage = true;
                        }
                        else
                        {
                            // the URL is of another patient, or a physician ... logout and get them a correct URL!
                            FormsAuthentication.SignOut();

                            // Builds the plaintext in the format GetLoadingInfoFromQString parses,
                            // encrypts it, then URL-encodes it. For example, patient 42 with
                            // UseFrench set gives "pid=42&usefrench=1" before encryption. The
                            // language comes from the patient record, not from the incoming query.
                            S3DS s3ds = new S3DS();
                            string returnUrlPart = "usefrench=" + (patient.UseFrench ? "1" : "0");
                            string returnUrlQuery = "/forms/PatientACL.aspx?loadinginfo=" + 
                                HttpUtility.UrlEncode(
                                    s3ds.EncryptData("pid=" + patient.PatientID.ToString() + "&" + returnUrlPart)
                                );

                            // Redirect to SignIn.aspx with this as a returnUrl
                            this.Page.Response.Redirect(this.Page.ResolveUrl("~/signin.aspx") + "?returnurl=" + returnUrlQuery);
                        }
                    }

                    // Reached only for the AuthCode path or a signed-in matching user, because the
                    // mismatch branch redirects.
                    if (isAllowedToSeePage)
                    {
                        LoadLanguageStrings(loadingInfo.UseFrench);

                        // Show data
                        divUsersWithAccess.Style.Remove("display");
                        // The two sections are mutually exclusive: the user list is shown and the
                        // AuthCode prompt is hidden.
                        divAuthCode.Style["display"] = "none";
                        hfPatientId.Value = patient.PatientID.ToString();

                        // The query is deferred. It runs when DataBind enumerates patient.Users
                        // below, while the unit of work is still open.
                        IEnumerable<PatientUserAccessInfo> accessInfo = from x in patient.Users
                            select new PatientUserAccessInfo()
                            {
                                User = x.FirstName + " " + x.LastName,
                                UserId = x.UserID
                            };

                        lstvUserPatientAccess.DataSource = accessInfo;
                        lstvUserPatientAccess.DataBind();
                    }
                    else
                    {
                        // show the authcode stuff instead
                        LoadLanguageStrings(loadingInfo.UseFrench);
                        divAuthCode.Style.Remove("display");

                        // The invalid-code message appears only on postback, so the first GET
                        // shows just the prompt. It also appears when the code box was left empty.
                        if (IsPostBack)
                        {
                            pInvalidCode.Style.Remove("display");
                        }
                    }
                }
            }
        }
    }

    private void AddTranslatedTextForJS(bool useFrench)
    {
        // Keys are the names client script reads. The whole dictionary is serialized to JSON into
        // a hidden field.
        Dictionary<string, string> transations = new Dictionary<string, string>()
        {
            {"lblNoData", useFrench ? "Aucun utilisateur n’a accès à vos données." : "There are no users with access to your data." },
            {"colUser", useFrench ? "Utilisateur" : "User" },
            {"colRemove", useFrench ? "Supprimer" : "Remove" },
            {"confirmationPopupText", useFrench ? "Supprimer l’accès de l’utilisateur suivant qui a accès à votre compte" : "Remove user access to your account for user" },
            {"confirmationPopupYesButton", useFrench ? "Oui, supprimer l’accès" : "Yes, Remove" },
            {"confirmationPopupCancelButton", useFrench ? "Annuler" : "Cancel" },
        };

        hfJSTranslations.Value = JsonConvert.SerializeObject(transations);
    }

    /// <summary>
    /// Sets server-side text for both the user list and the AuthCode prompt. This happens whichever
    /// section is shown, so either can be revealed without reloading strings.
    /// </summary>
    private void LoadLanguageStrings(bool useFrench)
    {
        // For JS
        AddTranslatedTextForJS(useFrench);

        if (useFrench)
        {
            h1UsersWithAccessToYourData.InnerText = "Utilisateurs ayant accès à vos données";
            pInstructions.InnerText = "Vous trouverez ci-dessous la liste des utilisateurs qui ont actuellement accès à votre compte. Vous avez la capacité de gérer cet accès en cliquant sur le bouton « Supprimer » qui se trouve à côté du nom de chaque utilisateur. Si vous acceptez les changements apportés à l’accès, aucune autre mesure n’est requise.";
            pValidate1Text.InnerText = "Pour avoir accès à cette page et à ses fonctions, veuillez valider votre compte.";
            pValidate2Text.InnerText = "Un code d’authentification a été envoyé à votre adresse courriel et à vos numéros de téléphone. Veuillez entrer le code ici:";
            btnAuthCode.Text = "Valider";
            pInvalidCode.InnerText = "Le code d’authentification est incorrect. Veuillez réessayer.";
        }
        else
        {
            h1UsersWithAccessToYourData.InnerText = "Users with access to your data";
            pInstructions.InnerText = "Below is the list of users who currently have access to your account. You have the ability to manage this access by clicking the \"Remove\" button next to each user. If you agree with access changes, no further action is required.";
            pValidate1Text.InnerText = "To access this page and its features, please validate your account.";
            pValidate2Text.InnerText = "An AuthCode has been sent to your email address and phone numbers. Please enter the code here:";
            btnAuthCode.Text = "Validate";
            pInvalidCode.InnerText = "The AuthCode is incorrect. Please try again.";
        }
    }

    /// <summary>
    /// Allows retrieval of the patient this page is supposed to retrive data for.
    /// It pulls it from the querystring, which is encoded with a certain symmetrical encryption algorithm and key.
    /// </summary>
    public LoadingInfo GetLoadingInfoFromQString()
    {
        LoadingInfo li = null;

        // The Request indexer looks up the key across query string, form, cookies and server
        // variables, not the query string alone.
        if (Request["loadinginfo"] != null)
        {
            string encryptedLoadingInfo = Request["loadinginfo"].ToString();
            S3DS s3ds = new S3DS();
            string decryptedLoadingInfo = "";
            
            // First decrypts the value as received, then retries once after an extra URL decode.
            // If both attempts throw, decryptedLoadingInfo stays empty and null is returned.
            try
            {
                decryptedLoadingInfo = s3ds.DecryptData(encryptedLoadingInfo);
            }
            catch (Exception)
            {
                try
                {
                    decryptedLoadingInfo = s3ds.DecryptData(HttpUtility.UrlDecode(encryptedLoadingInfo));
                }
                catch (Exception)
                {
                }
            }
 
            if (!string.IsNullOrEmpty(decryptedLoadingInfo))
            {
                // A missing pid converts to 0. A non-numeric pid makes Convert.ToInt32 throw, and
                // that exception is not caught here. UseFrench is true only for exactly "1".
                NameValueCollection parsed = HttpUtility.ParseQueryString(decryptedLoadingInfo);
                li = new LoadingInfo()
                {
                    PatientId = Convert.ToInt32(parsed["pid"]),
                    UseFrench = (parsed["usefrench"] == "1")
                };
            }
        }

        return li;
    }
}
}
