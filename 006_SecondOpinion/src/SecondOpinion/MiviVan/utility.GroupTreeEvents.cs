/*
 * Exposes 28 public events on this partial SOAP client proxy, each backed by its own private
 * delegate field that its accessors update directly instead of using compiler-generated event
 * storage. Subscribing combines the handler into that field and unsubscribing removes it, so the
 * field holds the whole invocation list for its event and goes back to null once every handler is
 * gone. No accessor here reads or invokes the fields, so any code raising these events must read
 * the same field its accessors write.
 */
namespace SecondOpinion.MiviVan { 
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class utility : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Pairs with iol, and these two accessors are the only code in this file that writes it.
        /// This keeps the subscribers of this event apart from the other 27.
        /// </summary>
        public event GetUsersTreeCompletedEventHandler GetUsersTreeCompleted {
            // Delegate combination appends the handler to the end of the list, so handlers run in
            // the order they subscribed. Adding the same handler twice makes it run twice, and
            // adding null leaves iol unchanged.
            add { iol += value; }
            // Delegate removal takes out only the last occurrence of the handler, and removing a
            // handler that was never added does nothing. Removing the only handler sets iol back
            // to null, so reading it without a null check would fail after the last handler
            // leaves.
            remove { iol -= value; }
        }
        
        public event GetAllCommunityFilesCompletedEventHandler GetAllCommunityFilesCompleted {
            add { iom += value; }
            remove { iom -= value; }
        }
        
        public event GetPatientsAndUsersTreeCompletedEventHandler GetPatientsAndUsersTreeCompleted {
            add { ion += value; }
            remove { ion -= value; }
        }
        
        public event GetPatientsAndUsersTreeBySitesCompletedEventHandler GetPatientsAndUsersTreeBySitesCompleted {
            add { ioo += value; }
            remove { ioo -= value; }
        }
        
        public event GetGroupsTreeBySitesCompletedEventHandler GetGroupsTreeBySitesCompleted {
            add { iop += value; }
            remove { iop -= value; }
        }
        
        public event GetGroupsTreeCompletedEventHandler GetGroupsTreeCompleted {
            add { ioq += value; }
            remove { ioq -= value; }
        }
        
        public event GetGroupListBySitesCompletedEventHandler GetGroupListBySitesCompleted {
            add { ior += value; }
            remove { ior -= value; }
        }
        
        public event GetGroupListCompletedEventHandler GetGroupListCompleted {
            add { ios += value; }
            remove { ios -= value; }
        }
        
        public event GetGroupCompletedEventHandler GetGroupCompleted {
            add { iot += value; }
            remove { iot -= value; }
        }
        
        public event GetSecurityGroupCompletedEventHandler GetSecurityGroupCompleted {
            add { iou += value; }
            remove { iou -= value; }
        }
        
        /// <summary>
        /// Because iov is distinct, detaching a handler here leaves any copy of the same method
        /// subscribed to the save or get events still attached.
        /// </summary>
        public event DeleteGroupCompletedEventHandler DeleteGroupCompleted {
            add { iov += value; }
            remove { iov -= value; }
        }
        
        public event SaveGroupCompletedEventHandler SaveGroupCompleted {
            add { iow += value; }
            remove { iow -= value; }
        }
        
        public event SaveSecurityGroupCompletedEventHandler SaveSecurityGroupCompleted {
            add { iox += value; }
            remove { iox -= value; }
        }
        
        public event GetImagesForAdvImageViewerCompletedEventHandler GetImagesForAdvImageViewerCompleted {
            add { ioy += value; }
            remove { ioy -= value; }
        }
        
        public event GetAllCompletedEventHandler GetAllCompleted {
            add { ioz += value; }
            remove { ioz -= value; }
        }
        
        public event GetSitesCompletedEventHandler GetSitesCompleted {
            add { ipa += value; }
            remove { ipa -= value; }
        }
        
        public event ClaimShareCompletedEventHandler ClaimShareCompleted {
            add { ipb += value; }
            remove { ipb -= value; }
        }
        
        public event CreateShareCompletedEventHandler CreateShareCompleted {
            add { ipc += value; }
            remove { ipc -= value; }
        }
        
        public event GetAssignedReferralCountCompletedEventHandler GetAssignedReferralCountCompleted {
            add { ipd += value; }
            remove { ipd -= value; }
        }
        
        public event GetObjectContentsCompletedEventHandler GetObjectContentsCompleted {
            add { ipe += value; }
            remove { ipe -= value; }
        }
        
        public event TogglePublicPrivateCompletedEventHandler TogglePublicPrivateCompleted {
            add { ipf += value; }
            remove { ipf -= value; }
        }
        
        public event getReviewBarCompletedEventHandler getReviewBarCompleted {
            add { ipg += value; }
            remove { ipg -= value; }
        }
        
        public event GetCurrentUserCompletedEventHandler GetCurrentUserCompleted {
            add { iph += value; }
            remove { iph -= value; }
        }
        
        public event getUserIDbyUsernameCompletedEventHandler getUserIDbyUsernameCompleted {
            add { ipi += value; }
            remove { ipi -= value; }
        }
        
        public event getSitesCountInfoCompletedEventHandler getSitesCountInfoCompleted {
            add { ipj += value; }
            remove { ipj -= value; }
        }
        
        public event GetNewDocumentTypesWOmissionsCompletedEventHandler GetNewDocumentTypesWOmissionsCompleted {
            add { ipk += value; }
            remove { ipk -= value; }
        }
        
        public event GetObjectInfoCompletedEventHandler GetObjectInfoCompleted {
            add { ipl += value; }
            remove { ipl -= value; }
        }
        
        /// <summary>
        /// A new event added after this one needs a fresh field, because reusing one such as ipl
        /// would merge two subscriber lists.
        /// </summary>
        public event SearchForPatientCompletedEventHandler SearchForPatientCompleted {
            add { ipm += value; }
            remove { ipm -= value; }
        }
    }
}
