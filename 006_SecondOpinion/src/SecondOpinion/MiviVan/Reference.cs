/*
 * Wraps a SOAP web service as a client proxy: utility derives from SoapHttpClientProtocol, so
 * calls made through it are serialized as SOAP and sent over HTTP to the address held in Url. The
 * constructor reads that address from the application's settings and decides whether to turn on
 * default credentials, recording the choice in useDefaultCredentialsSetExplicitly. The Url and
 * UseDefaultCredentials properties hide the base-class members so that both share that flag.
 * Setting credentials marks them as the caller's choice, and moving the address away from a local
 * one undoes only a choice the constructor made. Alongside this sit SendOrPostCallback fields, one
 * per service operation name, and public completion events.
 */
namespace SecondOpinion.MiviVan {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="utilitySoap", Namespace="http://medreview.example/")]
    [global::System.Xml.Serialization.XmlIncludeAttribute(typeof(global::System.MarshalByRefObject))]
    public partial class utility : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Each field holds a System.Threading.SendOrPostCallback, the delegate type that
        /// SynchronizationContext.Post and Send accept, which takes one object argument and returns
        /// nothing. Field names follow the service operation names exactly, odd spellings and
        /// casing included, so searching for an operation name finds its field. The fields are
        /// private, so renaming one changes nothing sent to the service, but it breaks any code in
        /// the class that refers to it.
        /// </summary>
        private System.Threading.SendOrPostCallback schedulerReminderOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerCreateAppointmentOperationCompleted;
        private System.Threading.SendOrPostCallback SendSignalRForDashboardWVMReadyToggleOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerCUAvailabalSitesOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerCUAsSpecialistOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerSpecialistsAvailOperationCompleted;
        private System.Threading.SendOrPostCallback GetSingleSiteSpecialistsOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerCUAvailabalReferralSpecialistsOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerCUAvailabalSpecialistsOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerCUAvailabilityOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerSUAvailabilityOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerSetAppointmentStatusOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerSUsAvailabilityOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerSUsAvailabilityMAYBEBETTERNEEDTESTOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerDeleteAvailabilityOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerAddAvailabilityOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerSpecialistPatientAccessOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerPatientReferralsOperationCompleted;
        private System.Threading.SendOrPostCallback GetUserAlertsOperationCompleted;
        private System.Threading.SendOrPostCallback SaveSleepWitnessQOperationCompleted;
        private System.Threading.SendOrPostCallback LoadSleepWitnessQOperationCompleted;
        private System.Threading.SendOrPostCallback SaveSleepRecordOperationCompleted;
        private System.Threading.SendOrPostCallback LoadSleepRecordOperationCompleted;
        private System.Threading.SendOrPostCallback SaveSleepWakeQOperationCompleted;
        private System.Threading.SendOrPostCallback LoadSleepWakeQOperationCompleted;
        private System.Threading.SendOrPostCallback GetCategoryAllowOtherOperationCompleted;
        private System.Threading.SendOrPostCallback SetCategoryAllowOtherOperationCompleted;
        private System.Threading.SendOrPostCallback GetCategoryOperationCompleted;
        private System.Threading.SendOrPostCallback removeCategoriesOperationCompleted;
        private System.Threading.SendOrPostCallback saveCategoriesOperationCompleted;
        private System.Threading.SendOrPostCallback PHAHeightWeightSubmitOperationCompleted;
        private System.Threading.SendOrPostCallback PHAPregnancyTestSubmitOperationCompleted;
        private System.Threading.SendOrPostCallback PHAReviewedSubmitOperationCompleted;
        private System.Threading.SendOrPostCallback getDOMReferralImagesOperationCompleted;
        private System.Threading.SendOrPostCallback CommitDocCSToolStateOperationCompleted;
        private System.Threading.SendOrPostCallback GetDocCSToolStateOperationCompleted;
        private System.Threading.SendOrPostCallback GetVital_ComServerOperationCompleted;
        private System.Threading.SendOrPostCallback GetUserDefaultSiteOperationCompleted;
        private System.Threading.SendOrPostCallback GetUserSitesOperationCompleted;
        private System.Threading.SendOrPostCallback SetCorvid19TestedOperationCompleted;
        private System.Threading.SendOrPostCallback SaveCapturedFileOperationCompleted;
        private System.Threading.SendOrPostCallback GetPatientNameByIdOperationCompleted;
        private System.Threading.SendOrPostCallback GetFitbitEmailedAuthRequestCountOperationCompleted;
        private System.Threading.SendOrPostCallback SendFitbitAuthorizationRequestOperationCompleted;
        private System.Threading.SendOrPostCallback GetFitbitSleepSummaryOperationCompleted;
        private System.Threading.SendOrPostCallback GetFitbitActivitySummaryOperationCompleted;
        private System.Threading.SendOrPostCallback GetOuraRingEmailedAuthRequestCountOperationCompleted;
        private System.Threading.SendOrPostCallback SendOuraRingAuthorizationRequestOperationCompleted;
        private System.Threading.SendOrPostCallback GetOuraringSleepSummaryOperationCompleted;
        private System.Threading.SendOrPostCallback GetOuraringActivitySummaryOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteVitalsOperationCompleted;
        private System.Threading.SendOrPostCallback AddVitalsOperationCompleted;
        private System.Threading.SendOrPostCallback getPatientVitalsOperationCompleted;
        private System.Threading.SendOrPostCallback signalRforToggleConsultationCompleteExposedOperationCompleted;
        private System.Threading.SendOrPostCallback cornerStoneAuditOperationCompleted;
        private System.Threading.SendOrPostCallback UnassignCUFromReferralOperationCompleted;
        private System.Threading.SendOrPostCallback UnassignPublicFromReferralOperationCompleted;
        private System.Threading.SendOrPostCallback UnMarkReferralReadyOperationCompleted;
        private System.Threading.SendOrPostCallback AddNewSpecialtyOperationCompleted;
        private System.Threading.SendOrPostCallback ToggleESSDraftOperationCompleted;
        private System.Threading.SendOrPostCallback ToggleESSLockOperationCompleted;
        private System.Threading.SendOrPostCallback ToggleSWQDraftOperationCompleted;
        private System.Threading.SendOrPostCallback ToggleSWQLockOperationCompleted;
        private System.Threading.SendOrPostCallback ToggleSRDraftOperationCompleted;
        private System.Threading.SendOrPostCallback ToggleSRLockOperationCompleted;
        private System.Threading.SendOrPostCallback ToggleSWakeQDraftOperationCompleted;
        private System.Threading.SendOrPostCallback ToggleSWakeQLockOperationCompleted;
        private System.Threading.SendOrPostCallback TogglePatientLockOperationCompleted;
        private System.Threading.SendOrPostCallback ToggleReferralLockOperationCompleted;
        private System.Threading.SendOrPostCallback ToggleReferralReadyOperationCompleted;
        private System.Threading.SendOrPostCallback ForceReferralCompleteOperationCompleted;
        private System.Threading.SendOrPostCallback ToggleReferralCompleteOperationCompleted;
        private System.Threading.SendOrPostCallback ToggleConsultationCompleteOperationCompleted;
        private System.Threading.SendOrPostCallback ToggleShareActiveOperationCompleted;
        private System.Threading.SendOrPostCallback testingOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteShareOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteMyShareOperationCompleted;
        private System.Threading.SendOrPostCallback deleteObjOperationCompleted;
        private System.Threading.SendOrPostCallback RenameObjOperationCompleted;
        private System.Threading.SendOrPostCallback UnQuarantineObjOperationCompleted;
        private System.Threading.SendOrPostCallback moveObjOperationCompleted;
        private System.Threading.SendOrPostCallback UploadDocumentLinkOperationCompleted;
        private System.Threading.SendOrPostCallback copyObjOperationCompleted;
        private System.Threading.SendOrPostCallback PreviewDocumentAuditEntryOperationCompleted;
        private System.Threading.SendOrPostCallback registerDashGroupOperationCompleted;
        private System.Threading.SendOrPostCallback updateConnectionMetaDataOperationCompleted;
        private System.Threading.SendOrPostCallback registerFormGroupOperationCompleted;
        private System.Threading.SendOrPostCallback unregisterFormGroupOperationCompleted;
        private System.Threading.SendOrPostCallback SaveAssignedDoctorChangesOperationCompleted;
        private System.Threading.SendOrPostCallback CreateAndSendZoomForPatVisitOperationCompleted;
        private System.Threading.SendOrPostCallback CreateZoomMeetingOperationCompleted;
        private System.Threading.SendOrPostCallback sendNotificationsOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerGetEventByIDOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerResendAppointmentNotificationsOperationCompleted;
        private System.Threading.SendOrPostCallback schedulerDeleteAppointmentOperationCompleted;
        private System.Threading.SendOrPostCallback GetReviewSessionSettingsOperationCompleted;
        private System.Threading.SendOrPostCallback SetReviewSessionSettingsOperationCompleted;
        private System.Threading.SendOrPostCallback SetCommunityFormOperationCompleted;
        private System.Threading.SendOrPostCallback UserIsAuthenticatedOperationCompleted;
        private System.Threading.SendOrPostCallback uploadRemovedOperationCompleted;
        private System.Threading.SendOrPostCallback addDICOM2OperationCompleted;
        private System.Threading.SendOrPostCallback addDICOMOperationCompleted;
        private System.Threading.SendOrPostCallback uploadCompleteOperationCompleted;
        private System.Threading.SendOrPostCallback uploadCompleteNewOperationCompleted;
        private System.Threading.SendOrPostCallback GetUploadOperationCompleted;
        private System.Threading.SendOrPostCallback UploadCompleteNew2OperationCompleted;
        private System.Threading.SendOrPostCallback getUploadPathOperationCompleted;
        private System.Threading.SendOrPostCallback UploadFile2OperationCompleted;
        private System.Threading.SendOrPostCallback UploadFileOperationCompleted;
        private System.Threading.SendOrPostCallback updatePatientOperationCompleted;
        private System.Threading.SendOrPostCallback XSLTransformOperationCompleted;
        private System.Threading.SendOrPostCallback createOEMRReferralOperationCompleted;
        private System.Threading.SendOrPostCallback accountRecoveryOperationCompleted;
        private System.Threading.SendOrPostCallback matchPatientOperationCompleted;
        private System.Threading.SendOrPostCallback MatchPatientInOtherSitesOperationCompleted;
        private System.Threading.SendOrPostCallback MatchPatientWithinSiteOperationCompleted;
        private System.Threading.SendOrPostCallback RemovePatientTeamOperationCompleted;
        private System.Threading.SendOrPostCallback GetPatientTeamsOperationCompleted;
        private System.Threading.SendOrPostCallback AssociatePatientWithTeamOperationCompleted;
        private System.Threading.SendOrPostCallback loginUserOperationCompleted;
        private System.Threading.SendOrPostCallback setTokenOperationCompleted;
        private System.Threading.SendOrPostCallback getTokenOwnerOperationCompleted;
        private System.Threading.SendOrPostCallback resetSessionOperationCompleted;
        private System.Threading.SendOrPostCallback GetVitalDeviceModelOperationCompleted;
        private System.Threading.SendOrPostCallback isVitalDeviceInUseOperationCompleted;
        private System.Threading.SendOrPostCallback GetLanguagesOperationCompleted;
        private System.Threading.SendOrPostCallback GetReligionsOperationCompleted;
        private System.Threading.SendOrPostCallback GetSpecialitiesOperationCompleted;
        private System.Threading.SendOrPostCallback updateUserViewStyleOperationCompleted;
        private System.Threading.SendOrPostCallback GetPixelSpacingOperationCompleted;
        private System.Threading.SendOrPostCallback SetPixelSpacingOperationCompleted;
        private System.Threading.SendOrPostCallback SyncPatientsDownOperationCompleted;
        private System.Threading.SendOrPostCallback updateSOMobileAppOperationCompleted;
        private System.Threading.SendOrPostCallback AndroidAuthOperationCompleted;
        private System.Threading.SendOrPostCallback setAuthOperationCompleted;
        private System.Threading.SendOrPostCallback GetPatientTreeOperationCompleted;
        private System.Threading.SendOrPostCallback GetSpecialtyTreeOperationCompleted;
        private System.Threading.SendOrPostCallback GetSpecialistTreeOperationCompleted;
        private System.Threading.SendOrPostCallback GetUsersTreeByCurrentUserOperationCompleted;
        private System.Threading.SendOrPostCallback GetUsersTreeOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllCommunityFilesOperationCompleted;
        private System.Threading.SendOrPostCallback GetPatientsAndUsersTreeOperationCompleted;
        private System.Threading.SendOrPostCallback GetPatientsAndUsersTreeBySitesOperationCompleted;
        private System.Threading.SendOrPostCallback GetGroupsTreeBySitesOperationCompleted;
        private System.Threading.SendOrPostCallback GetGroupsTreeOperationCompleted;
        private System.Threading.SendOrPostCallback GetGroupListBySitesOperationCompleted;
        private System.Threading.SendOrPostCallback GetGroupListOperationCompleted;
        private System.Threading.SendOrPostCallback GetGroupOperationCompleted;
        private System.Threading.SendOrPostCallback GetSecurityGroupOperationCompleted;
        private System.Threading.SendOrPostCallback DeleteGroupOperationCompleted;
        private System.Threading.SendOrPostCallback SaveGroupOperationCompleted;
        private System.Threading.SendOrPostCallback SaveSecurityGroupOperationCompleted;
        private System.Threading.SendOrPostCallback GetImagesForAdvImageViewerOperationCompleted;
        private System.Threading.SendOrPostCallback GetAllOperationCompleted;
        private System.Threading.SendOrPostCallback GetSitesOperationCompleted;
        private System.Threading.SendOrPostCallback ClaimShareOperationCompleted;
        private System.Threading.SendOrPostCallback CreateShareOperationCompleted;
        private System.Threading.SendOrPostCallback GetAssignedReferralCountOperationCompleted;
        private System.Threading.SendOrPostCallback GetObjectContentsOperationCompleted;
        private System.Threading.SendOrPostCallback TogglePublicPrivateOperationCompleted;
        private System.Threading.SendOrPostCallback getReviewBarOperationCompleted;
        private System.Threading.SendOrPostCallback GetCurrentUserOperationCompleted;
        private System.Threading.SendOrPostCallback getUserIDbyUsernameOperationCompleted;
        private System.Threading.SendOrPostCallback getSitesCountInfoOperationCompleted;
        private System.Threading.SendOrPostCallback GetNewDocumentTypesWOmissionsOperationCompleted;
        private System.Threading.SendOrPostCallback GetObjectInfoOperationCompleted;
        private System.Threading.SendOrPostCallback SearchForPatientOperationCompleted;

        /// <summary>
        /// Records whether the credential choice came from a caller rather than from the
        /// constructor. It is false in only one state: the constructor found a local endpoint and
        /// turned UseDefaultCredentials on itself, and nobody has assigned UseDefaultCredentials
        /// through this class since. The Url setter reads it to decide whether it may reset
        /// credentials.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;

        /// <summary>
        /// Points the proxy at the configured endpoint and settles the starting credential state;
        /// no request is sent here.
        /// </summary>
        public utility() {
            // The address comes from the application's strongly typed settings, so moving the
            // endpoint is a configuration change. Assigning through this.Url runs the hiding
            // setter below while the flag still has its default value of false. Whether that
            // setter's reset fires here therefore depends only on what IsLocalFileSystemWebService
            // returns for the base class's starting Url and for the new value.
            this.Url = global::SecondOpinion.Properties.Settings.Default.SecondOpinion_Web_MiviVan_utility;
            // For a local endpoint, default credentials are turned on automatically and marked as
            // not chosen by a caller.
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                // This goes through this.UseDefaultCredentials, whose setter sets the flag to
                // true. The next line must come after it to put the flag back to false. Swapping
                // the two lines would leave the flag true, and the automatic choice would then
                // look like a caller's, so a later move to a remote address would keep default
                // credentials on.
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // For a remote endpoint, UseDefaultCredentials is left as the base class has it,
                // and the flag is set true so that the Url setter never resets credentials for
                // this instance. For example, a proxy built for a remote address and later pointed
                // at another address keeps whatever credentials the caller configured.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <summary>
        /// This hides SoapHttpClientProtocol's Url with new, not override. The extra logic runs
        /// only when the member is reached through a reference typed as utility; code that holds
        /// the object as SoapHttpClientProtocol or another base type sets base.Url directly and
        /// skips the credential reset.
        /// </summary>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                // The reset needs all three conditions: the current address is local, the flag is
                // false, and the new address is not local. Trace: constructing with a local
                // address gives UseDefaultCredentials true and the flag false, and then setting
                // Url to a remote address meets every condition, so default credentials are turned
                // off before the switch. If a caller assigned UseDefaultCredentials in between,
                // the flag is true and credentials stay as they are. Moving from one local address
                // to another also leaves them on.
                if ((((this.IsLocalFileSystemWebService(base.Url) == true)
                            && (this.useDefaultCredentialsSetExplicitly == false))
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    // This writes base.UseDefaultCredentials rather than the hiding property, so
                    // the flag stays false. A later move back to a local address does not turn
                    // credentials on again, because base.Url is then remote and the first
                    // condition fails. Callers who want them back must assign
                    // UseDefaultCredentials themselves.
                    base.UseDefaultCredentials = false;
                }
                // The check above has to read base.Url before this assignment, because it compares
                // the old address with value. Assigning first would test the new address twice,
                // and a move from local to remote could then never be detected.
                base.Url = value;
            }
        }

        /// <summary>
        /// Hides the base property the same way Url does, with the same limit: only references
        /// typed as utility reach the flag update.
        /// </summary>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                // Any assignment counts as the caller's choice, whether it is true, false or equal
                // to the current value.
                base.UseDefaultCredentials = value;
                // From here on the Url setter leaves credentials alone. The constructor's local
                // branch is the only place in this class that writes false to the flag.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event schedulerReminderCompletedEventHandler schedulerReminderCompleted;

        /// <remarks/>
        public event schedulerCreateAppointmentCompletedEventHandler schedulerCreateAppointmentCompleted;

        /// <remarks/>
        public event SendSignalRForDashboardWVMReadyToggleCompletedEventHandler SendSignalRForDashboardWVMReadyToggleCompleted;

        /// <remarks/>
        public event schedulerCUAvailabalSitesCompletedEventHandler schedulerCUAvailabalSitesCompleted;
    }
}
