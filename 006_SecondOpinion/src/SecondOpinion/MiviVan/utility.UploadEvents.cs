namespace SecondOpinion.MiviVan {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="utilitySoap", Namespace="http://secondopinion.net/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MarshalByRefObject))]
    public partial class utility : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event PreviewDocumentAuditEntryCompletedEventHandler PreviewDocumentAuditEntryCompleted;
        
        /// <remarks/>
        public event registerDashGroupCompletedEventHandler registerDashGroupCompleted;
        
        /// <remarks/>
        public event updateConnectionMetaDataCompletedEventHandler updateConnectionMetaDataCompleted;
        
        /// <remarks/>
        public event registerFormGroupCompletedEventHandler registerFormGroupCompleted;
        
        /// <remarks/>
        public event unregisterFormGroupCompletedEventHandler unregisterFormGroupCompleted;
        
        /// <remarks/>
        public event SaveAssignedDoctorChangesCompletedEventHandler SaveAssignedDoctorChangesCompleted;
        
        /// <remarks/>
        public event CreateAndSendZoomForPatVisitCompletedEventHandler CreateAndSendZoomForPatVisitCompleted;
        
        /// <remarks/>
        public event CreateZoomMeetingCompletedEventHandler CreateZoomMeetingCompleted;
        
        /// <remarks/>
        public event sendNotificationsCompletedEventHandler sendNotificationsCompleted;
        
        /// <remarks/>
        public event schedulerGetEventByIDCompletedEventHandler schedulerGetEventByIDCompleted;
        
        /// <remarks/>
        public event schedulerResendAppointmentNotificationsCompletedEventHandler schedulerResendAppointmentNotificationsCompleted;
        
        /// <remarks/>
        public event schedulerDeleteAppointmentCompletedEventHandler schedulerDeleteAppointmentCompleted;
        
        /// <remarks/>
        public event GetReviewSessionSettingsCompletedEventHandler GetReviewSessionSettingsCompleted;
        
        /// <remarks/>
        public event SetReviewSessionSettingsCompletedEventHandler SetReviewSessionSettingsCompleted;
        
        /// <remarks/>
        public event SetCommunityFormCompletedEventHandler SetCommunityFormCompleted;
        
        /// <remarks/>
        public event UserIsAuthenticatedCompletedEventHandler UserIsAuthenticatedCompleted;
        
        /// <remarks/>
        public event uploadRemovedCompletedEventHandler uploadRemovedCompleted;
        
        /// <remarks/>
        public event addDICOM2CompletedEventHandler addDICOM2Completed;
        
        /// <remarks/>
        public event addDICOMCompletedEventHandler addDICOMCompleted;
        
        /// <remarks/>
        public event uploadCompleteCompletedEventHandler uploadCompleteCompleted;
        
        /// <remarks/>
        public event uploadCompleteNewCompletedEventHandler uploadCompleteNewCompleted;
        
        /// <remarks/>
        public event GetUploadCompletedEventHandler GetUploadCompleted;
        
        /// <remarks/>
        public event UploadCompleteNew2CompletedEventHandler UploadCompleteNew2Completed;
        
        /// <remarks/>
        public event getUploadPathCompletedEventHandler getUploadPathCompleted;
        
        /// <remarks/>
        public event UploadFile2CompletedEventHandler UploadFile2Completed;
        
        /// <remarks/>
        public event UploadFileCompletedEventHandler UploadFileCompleted;
        
        /// <remarks/>
        public event updatePatientCompletedEventHandler updatePatientCompleted;
        
        /// <remarks/>
        public event XSLTransformCompletedEventHandler XSLTransformCompleted;
    }
}
