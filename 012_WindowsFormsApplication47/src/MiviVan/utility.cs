using System;

namespace WindowsFormsApplication47.MiviVan
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="utilitySoap", Namespace="http://secondopinion.net/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarshalByRefObject))]
    public partial class utility : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        
        private System.Threading.SendOrPostCallback UnassignPublicFromReferralOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnMarkReferralReadyOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddNewSpecialtyOperationCompleted;
        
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
        
        private System.Threading.SendOrPostCallback UnQuarantineObjOperationCompleted;
        
        private System.Threading.SendOrPostCallback moveObjOperationCompleted;
        
        private System.Threading.SendOrPostCallback copyObjOperationCompleted;
        
        private System.Threading.SendOrPostCallback registerDashGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateConnectionMetaDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback registerFormGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback unregisterFormGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveAssignedDoctorChangesOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateAndSendZoomForPatVisitOperationCompleted;
        
        private System.Threading.SendOrPostCallback sendNotificationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerGetEventByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerDeleteAppointmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerCreateAppointmentOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerCUAvailabalSitesOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerCUAsSpecialistOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerSpecialistsAvailOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerCUAvailabalReferralSpecialistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerCUAvailabalSpecialistsOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerCUAvailabilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerSUAvailabilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerSUsAvailabilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerDeleteAvailabilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerAddAvailabilityOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerSpecialistPatientAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback schedulerPatientReferralsOperationCompleted;
        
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
        
        private System.Threading.SendOrPostCallback loginUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback setTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTokenOwnerOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddVitalsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getPatientVitalsOperationCompleted;
        
        private System.Threading.SendOrPostCallback signalRforToggleConsultationCompleteExposedOperationCompleted;
        
        private System.Threading.SendOrPostCallback cornerStoneAuditOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnassignCUFromReferralOperationCompleted;
        
        private System.Threading.SendOrPostCallback resetSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback isVitalDeviceInUseOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLanguagesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReligionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSpecialitiesOperationCompleted;
        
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
        
        private System.Threading.SendOrPostCallback GetGroupsTreeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback SaveGroupOperationCompleted;
        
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
        
        private System.Threading.SendOrPostCallback GetReviewSessionSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetReviewSessionSettingsOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        public utility()
        {
            this.Url = global::WindowsFormsApplication47.Properties.Settings.Default.WindowsFormsApplication47_MiviVan_utility;
            if ((this.IsLocalFileSystemWebService(this.Url) == true))
            {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else
            {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url
        {
            get
            {
                return base.Url;
            }
            set
            {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false)))
                {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials
        {
            get
            {
                return base.UseDefaultCredentials;
            }
            set
            {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public event UnassignPublicFromReferralCompletedEventHandler UnassignPublicFromReferralCompleted;
        
        public event UnMarkReferralReadyCompletedEventHandler UnMarkReferralReadyCompleted;
        
        public event AddNewSpecialtyCompletedEventHandler AddNewSpecialtyCompleted;
        
        public event TogglePatientLockCompletedEventHandler TogglePatientLockCompleted;
        
        public event ToggleReferralLockCompletedEventHandler ToggleReferralLockCompleted;
        
        public event ToggleReferralReadyCompletedEventHandler ToggleReferralReadyCompleted;
        
        public event ForceReferralCompleteCompletedEventHandler ForceReferralCompleteCompleted;
        
        public event ToggleReferralCompleteCompletedEventHandler ToggleReferralCompleteCompleted;
        
        public event ToggleConsultationCompleteCompletedEventHandler ToggleConsultationCompleteCompleted;
        
        public event ToggleShareActiveCompletedEventHandler ToggleShareActiveCompleted;
        
        public event testingCompletedEventHandler testingCompleted;
        
        public event DeleteShareCompletedEventHandler DeleteShareCompleted;
    }
}
