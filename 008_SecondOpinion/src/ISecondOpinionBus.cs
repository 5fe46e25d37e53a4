/*
 * Declares the business-layer surface that pages and services call for access decisions, site
 * trees, meeting credentials, configuration values, file paths, previews, auditing and image
 * orientation, with SecondOpinionBus supplying the behaviour. Several signatures return types
 * nested inside SecondOpinionBus, so code written against the interface still needs that class to
 * use those results. PublicPrivateViewStatus and GroupPatientAssignment, declared below it, are
 * the small result types that some of its members return.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Web;
using System.Drawing;
using Newtonsoft.Json;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using S3DSEncDec;
using SecondOpinion.Dal;
using SecondOpinion.DataModel;
using LanraZo.Util;
using ExifMetadata;
using log4net;
using SecondOpinion.PasswordPolicy;
using SecondOpinion.PasswordPolicy.StrategyMap;
using SecondOpinion.PasswordPolicy.Strategies;
using SecondOpinion.LicensingExtension;

namespace SecondOpinion
{
    /// <summary>
    /// Business-layer contract for site and patient access checks, meeting credentials, settings,
    /// file paths, auditing and image orientation. Log, Configuration and Dal are settable so an
    /// instance can be given its logger, settings source and data layer. Disposable so a bus from
    /// SecondOpinionBus.New() can stand in a using block.
    /// </summary>
    public interface ISecondOpinionBus : IDisposable
    {
        
        /// <summary>
        /// One of three injected dependencies; with SessionName these are the interface's only
        /// settable properties, while PasswordPolicyHandler and LicensingHandler expose only
        /// getters.
        /// </summary>
        log4net.ILog Log { get; set; }
        IConfigurationManager Configuration { get; set; }
        ISecondOpinionDal Dal { get; set; }

        #region Session Varibles

        /// <summary>
        /// Needs an HttpResponse argument, so only code that holds the current response, such as a
        /// page or handler, can call it; the signature offers no expiry or path option.
        /// </summary>
        void set_ServiceCookie(string Name, string Value, HttpResponse Response);

        String SessionName { get; set; }

        /// <summary>
        /// This overload takes the User; the bool overload below takes a flag the caller has
        /// already worked out, so no user is needed there.
        /// </summary>
        void SetSessionVar_UserHasPeerReviewAttr(User user);

        void SetSessionVar_UserHasPeerReviewAttr(bool userHasPeerReviewAttr);

        #endregion

        #region Site Methods

        /// <summary>
        /// Returns IEnumerable while the two tree methods below return IList, so a caller that
        /// needs Count or indexing must materialise this result first.
        /// </summary>
        IEnumerable<Site> GetUserAccessibleSites(User user);
        IList<Site> getSitesRecursive(Site site);
        /// <summary>
        /// excludeShares defaults to false, so the two-argument call is the same as passing false;
        /// UserHasAccessToSite carries the same optional flag with the same default.
        /// </summary>
        IList<Site> getSiteDescendents(Site site, User currentUser, bool excludeShares = false);

        #endregion

        #region Utility Methods

        /// <summary>
        /// Both descendant checks take the ancestor as an int site id, so callers need only the id
        /// and not a loaded Site object.
        /// </summary>
        bool IsPatientUserDescendantOfSite(User user, int parentSiteId);
        bool IsDescendantOfSite(int siteId, int parentSiteId);

        #endregion

        #region User Methods

        Site GetDefaultSite(User user);

        #endregion

        #region Security Methods

        /// <summary>
        /// Overloaded for Document, Referral and Patient; the overload is chosen by the static type
        /// of the second argument, so a value typed as object matches none of them and will not
        /// compile.
        /// </summary>
        bool GetRestrictedBySpecialtyMatch(User user, Document document);
        bool GetRestrictedBySpecialtyMatch(User user, Referral referral);
        bool GetRestrictedBySpecialtyMatch(User user, Patient patient);

        /// <summary>
        /// Takes a patient id instead of a Patient, unlike the other patient checks in this region.
        /// </summary>
        bool UserHasRestrictedPatientID(User user, int patientID);

        /// <summary>
        /// Three overloads on the same record kinds as GetRestrictedBySpecialtyMatch, each
        /// returning Full, Half or None.
        /// </summary>
        PublicPrivateViewStatus GetPublicPrivateViewStatus(Document document);
        PublicPrivateViewStatus GetPublicPrivateViewStatus(Referral referral);
        PublicPrivateViewStatus GetPublicPrivateViewStatus(Patient patient);

        /// <summary>
        /// Team checks come in two forms, user-to-patient and user-to-user; in both, the first
        /// parameter is the user who needs access.
        /// </summary>
        bool UserHasAccessToPatientByTeam(User userNeedingAccess, Patient patientToAccess);
        bool UserHasAccessToUserByTeam(User userNeedingAccess, User userToAccess);

		bool UserHasAccessToSite(User user, Site site, bool excludeShares = false);
		bool UserHasAccessToShare(User user, Share share);
        bool UserHasAccessToPatient(User user, Patient patient);
        bool UserHasAccessToTemplate(User user, Template template);
        bool UserHasAccessToCommunityFile(User user, CommunityFile communityFile);
        /// <summary>
        /// Parameter order matters: the first User is the one accessing and the second the one
        /// being accessed, so swapping them asks the reverse question.
        /// </summary>
        bool UserHasAccessToUser(User userAccessing, User userToBeAccessed);

        #endregion

        #region VMeeting Methods

        /// <summary>
        /// RingCentral has its own credential type, while Zoom and the per-site and per-user
        /// lookups below share VMeetingCredentialInfo.
        /// </summary>
        RingCentralCredentialInfo GetRingCentralCredentials();
        VMeetingCredentialInfo GetZoomCredentials();
        /// <summary>
        /// The Site and User overloads both take a VMeetingType, so one call asks for one meeting
        /// type's credentials for that site or user.
        /// </summary>
        VMeetingCredentialInfo getVMeetingCredentials(Site site, VMeetingType Type);
        VMeetingCredentialInfo getVMeetingCredentials(User user, VMeetingType Type);
        String encryptVMeetingCredentials(String Credentials);
        String decryptVMeetingCredentials(String Credentials);

        #endregion

        #region Zoom Methods

        /// <summary>
        /// Unlike encryptVMeetingCredentials, which takes a string, this takes the whole
        /// VMeetingCredentialInfo object and returns a string.
        /// </summary>
        String encryptZoomCredentials(VMeetingCredentialInfo info);

        #endregion

        #region App Setting Methods

        /// <summary>
        /// Feature switches such as GetUseZoom, GetUseOpenEMR and GetUseZimbra return String rather
        /// than bool, so callers must compare the text themselves.
        /// </summary>
        VScanInfo GetVScanInfo();
        String GetPhoneCarrierCategoryName();
        String GetUseZoom();
        String GetUseOpenEMR();
        String GetUseZimbra();
        String GetUseMorePatientFields();
        String GetZoomAutoCreateType();
        String GetDocViewerType();
        /// <summary>
        /// These three return types nested in SecondOpinionBus, as do GetEpicVitalFlowsheetRowIds
        /// and GetGroups further down.
        /// </summary>
        SecondOpinionBus.WHOGoDataInfo GetWHOGoDataInfo();
        SecondOpinionBus.SMSGatewayInfo GetSMSGatewayInfo();
        SecondOpinionBus.SMTPDKIMInfo GetSMTPDKIMInfo();
        String GetSMTPHost();
        int GetSMTPPort();
        bool GetSMTPUseSsl();
        String GetSMTPUsername();
        String GetSMTPEncryptedPassword();
        String GetSMTPSubject();
        String GetSMTPEmailFooter();
		String GetApptLocation();
		bool GetCollapseSitePanelIfSingleSite();
        String GetEPICFHIRBaseURL();
        String GetEPICFHIRClientId();
        String GetEPICFHIRBackendClientId();
        String GetEPICFHIRBackendPrivateKeyLocation();
        SecondOpinionBus.EpicFlowsheetRowIds GetEpicVitalFlowsheetRowIds();
        String GetPrivacyPolicy();
        bool GetIsDemoSite();
        bool GetAllowLanguagePreference();
		String GetSignInDisclaimer();
		String GetPrivacyPolicyLink();
        String GetSOETitle();
        String GetSOEFooterLogo();
        String GetSOEBStrapHeaderLogo();
        bool GetAllowRegisterPage();
        bool GetAllowMainSignInPage();
        bool GetAllowForgotPasswordPage();
        String GetAIMsExternalSignInPageURL();
        String GetCloseTabMessage();
        bool GetShowBrowserCompatibilityWarning();
        String GetBrowserCompatibilityWarning();
        bool GetAllowSendingErrorsToDeveloper();
        bool GetEnableWindowsSSO();
        bool GetAllowServices();
        bool GetAllowCommCenter();
        /// <summary>
        /// The only method in the settings region that takes arguments: a user id and a file name,
        /// against the argument-free GetDocumentPath below.
        /// </summary>
        String GetSODPathName(int curUserId,string sodFileName);
        String GetDocumentPath();
        String GetVitalPDFSavePath();
        int GetVitalPDFDaysToGraph();
        /// <summary>
        /// Get-only like LicensingHandler, so callers can read the handler but cannot replace it
        /// through the interface.
        /// </summary>
        PasswordPolicyHandler PasswordPolicyHandler
        {
            get;
        }
        LicensingExtensionHandler LicensingHandler { get; }
        String GetReviewBar();
        int GetReviewBar_MAID_PSite();
        String GetSpecialtyVariation();
        String GetReferralSpecialtyDefault();
        String GetReferralUrgencyDefault();
        String GetUseClinicLocation(); 
        String GetUseSODImport();
        String GetDefaultAddressCountry();
        bool GetUseMidnightTriggerService();
        bool GetUseAppointmentReminderService();
        bool GetIncludeReferenceLinkInAppointmentNotifications(); 
        int GetZoomCalloutRoomConnectorMaxAutoScaleHosts();
        bool GetUseDICOMProxy();
        String GetDICOMProxy_HostAddress();
        int GetDICOMProxy_HostPort();
        int GetDICOMProxy_ListeningPort();
        bool GetUseHomeUnitVitalsCapture();
        bool GetUseMManager();
        bool GetUseVMDashboardReadyToggle();
        bool GetAlwaysUseBStrapLogin();
        bool GetAlwaysUseBStrap2Login();
        bool GetUsePatientPortalResourcesMenu();
        String GetZoomCalloutListGenerator();
        String GetSOZoomLibBinDirectory();
        String GetLanguageLineAuthCode();
        bool GetEnforcePasswordPolicyOnLogin();
        int GetEnforcePasswordResetForPatientUsersAfterXDays();
        int GetEnforcePasswordResetForNonPatientUsersAfterXDays();
        
        String GetZoomGroupNamePrefix();
        String GetZoomHostEmailDomain();
        String GetZoomWebhookValidationToken();
        int GetCovidPatientDailyFormPSite();
        String GetCovidPatientDailyReport_WebDavURL();
        String GetCovidPatientDailyReport_Username();
        String GetCovidPatientDailyReport_Password();
        int GetScheduleTimeIncrementStepMinutes();
        int GetCovidExposurePSite();

        /// <summary>
        /// These four return List&lt;int&gt;, so one feature can be tied to several ids, while
        /// GetVitalPDFPSite and GetBotswanaPSite below, like GetCovidExposurePSite above, return a
        /// single int.
        /// </summary>
        List<int> GetAutoMeetingPSite();
        List<int> GetNewPatientPortalMessagingPSite();
        List<int> GetNewPatientPortalPSite();
        List<int> GetGarvarexPatientPortalPSite();
        int GetVitalPDFPSite();
        int GetBotswanaPSite();

        bool GetSendFrenchNotifications();
        
        bool GetShowZoomHostKey();
        
        bool GetShowZoomPassword();
        
        bool GetUseZoomPasswordForMeetings();
        
        bool GetUseFTPImportService();
        int GetFTPImportService_RefreshRateMinutes();
        String GetFTPImportService_Address();
        int GetFTPImportService_Port(); 
        String GetFTPImportService_ConnectProtocol();
        String GetFTPImportService_Username(); 
        String GetFTPImportService_Password(); 
        String GetFTPImportService_SFTPPPKPassword(); 
        String GetFTPImportService_Home(); 
        bool GetFTPImportService_EnableSSL();

        String GetVital_ComServer();

        #endregion

        #region File Methods

        /// <summary>
        /// Three GetDocumentPathName overloads: by patient id, by explicit directory, or from a
        /// Document plus DocumentVersionOptions; the two string-name overloads differ only in the
        /// type of their first parameter.
        /// </summary>
        String GetDocumentPathName(int patientID, String documentFileName);

        String GetDocumentPathName(string fileDirectory, string documentFileName);
        String GetDocumentPathName(Document document, DocumentVersionOptions options);
        String GetCommunityFilePathName(CommunityFile commFile, DocumentVersionOptions options);
        /// <summary>
        /// ownerID defaults to -1, so a two-argument call passes -1 as the owner.
        /// </summary>
        String GetCommunityFilePathName(int siteID, string communityFileName, int ownerID = -1);
        /// <summary>
        /// convertVideoToMP4 defaults to true, so a caller must pass false to turn it off; the
        /// community-file variant below has no such flag.
        /// </summary>
        void CreateDocumentPreviewAndThumbnail(Document document, bool convertVideoToMP4 = true);
        void CreateCommunityFilePreviewAndThumbnail(CommunityFile commFile);
        /// <summary>
        /// checkExists defaults to true; FileIsProbableImage has no such parameter.
        /// </summary>
        bool FileIsProbableVideo(string fileName, bool checkExists = true);
        bool FileIsProbableImage(string fileName);
        DocumentDimensions GetDocumentDimensions(DocumentVersionOptions options);
        #endregion

        #region Urgency Methods

        /// <summary>
        /// urgencyList is optional and null by default; a caller may pass its own id-to-name
        /// dictionary instead.
        /// </summary>
        String GetUrgencyName(int urgencyID,
                              Dictionary<int, String> urgencyList = null);

        #endregion

        #region Audit Methods

        /// <summary>
        /// auditParams defaults to null, so AuditEntry() with no arguments is a valid call.
        /// </summary>
        void AuditEntry(AuditParams auditParams = null);

        #endregion

        
        #region Image Orientation, Rotating, and Mirroring
        /// <summary>
        /// Three entry points, taking a Document, a file path, or a file path with an explicit
        /// RotateFlipType and property item id; each returns bool.
        /// </summary>
        bool TransformOrientationIfRequired(Document doc);
        bool DetermineAndTransformOrientation(string filePath);
        /// <summary>
        /// RotateFlipType is the System.Drawing enum that Image.RotateFlip takes, so the rotation
        /// arrives as one of its named values rather than as degrees.
        /// </summary>
        bool TransformOrientation(string filePath, RotateFlipType iRotation, int orientationPropId);
        #endregion

        #region Lookups for the web services

        IEnumerable<DocumentType> GetDocumentTypes();
        bool NotCurrentUserAsSpecialistOfPatient(User user, Patient patient);
        string CreateAttachmentFile(int topicId, Referral referral, string parentPageUrl, string fileName);
        IEnumerable<Patient> GetPatientsQuery(User user);
        int CountDocumentsDeep(Site site);
        IEnumerable<SecondOpinionBus.GroupWrapper> GetGroups();
        /// <summary>
        /// groupId 0 (the default) gives the rows of every group.
        /// </summary>
        IEnumerable<GroupPatientAssignment> GetPatientGroupAssignment(int groupId = 0);
        /// <summary>
        /// Reuses the GroupPatientAssignment row type and the groupId default of 0 from the method
        /// above.
        /// </summary>
        IEnumerable<GroupPatientAssignment> GetUserGroupAssignment(int groupId = 0);

        #endregion

        #region Patient Helper Functions

        /// <summary>
        /// omitVisibleId defaults to false, so the one-argument call asks for the name together
        /// with the visible id.
        /// </summary>
        String GetPatientFullNameAndVisibleId(Patient p, bool omitVisibleId = false);
        String GetUserFullName(User user);

        #endregion
    }

    /// <summary>
    /// Full is the first member and so has value 0, which makes default(PublicPrivateViewStatus)
    /// and any unset field of this type read as Full; None is 2.
    /// </summary>
    public enum PublicPrivateViewStatus
    {
        Full,
        Half,
        None
    }

    /// <summary>
    /// A member of a group: a row of Group.Patients (ClassId a PatientID) or, from
    /// GetUserGroupAssignment, of Group.Users (ClassId a UserID).
    /// </summary>
    public class GroupPatientAssignment
    {
        public int GroupID { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// An unset ClassId or GroupID reads as 0, the same value the group-lookup methods treat as
        /// every group.
        /// </summary>
        public int ClassId { get; set; }
    }
}
