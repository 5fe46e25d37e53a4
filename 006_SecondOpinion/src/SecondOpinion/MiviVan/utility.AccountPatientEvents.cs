#pragma warning disable 1591

namespace SecondOpinion.MiviVan {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class utility : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event createOEMRReferralCompletedEventHandler createOEMRReferralCompleted {
            // Adding combines the handler onto the end of the field's invocation list, so
            // subscribing the same handler twice makes it run twice per notification, in
            // subscription order.
            add { ini += value; }
            // Removing takes out the last matching occurrence of the handler; if it was never
            // added the field is left unchanged, and removing the only handler leaves the field
            // null.
            remove { ini -= value; }
        }
        
        /// <remarks/>
        public event accountRecoveryCompletedEventHandler accountRecoveryCompleted {
            add { inj += value; }
            remove { inj -= value; }
        }
        
        /// <remarks/>
        public event matchPatientCompletedEventHandler matchPatientCompleted {
            add { ink += value; }
            remove { ink -= value; }
        }
        
        /// <remarks/>
        public event MatchPatientInOtherSitesCompletedEventHandler MatchPatientInOtherSitesCompleted {
            // The events for matching in other sites and matching within a site use separate
            // fields, so a subscriber to one of them is not notified when the other completes.
            add { inl += value; }
            remove { inl -= value; }
        }
        
        /// <remarks/>
        public event MatchPatientWithinSiteCompletedEventHandler MatchPatientWithinSiteCompleted {
            add { inm += value; }
            remove { inm -= value; }
        }
        
        /// <remarks/>
        public event RemovePatientTeamCompletedEventHandler RemovePatientTeamCompleted {
            add { inn += value; }
            remove { inn -= value; }
        }
        
        /// <remarks/>
        public event GetPatientTeamsCompletedEventHandler GetPatientTeamsCompleted {
            add { ino += value; }
            remove { ino -= value; }
        }
        
        /// <remarks/>
        public event AssociatePatientWithTeamCompletedEventHandler AssociatePatientWithTeamCompleted {
            add { inp += value; }
            remove { inp -= value; }
        }
        
        /// <remarks/>
        public event loginUserCompletedEventHandler loginUserCompleted {
            // Login completion has its own field, distinct from the token and session events
            // below, so each of these must be subscribed to on its own.
            add { inq += value; }
            remove { inq -= value; }
        }
        
        /// <remarks/>
        public event setTokenCompletedEventHandler setTokenCompleted {
            add { inr += value; }
            remove { inr -= value; }
        }
        
        /// <remarks/>
        public event getTokenOwnerCompletedEventHandler getTokenOwnerCompleted {
            add { ins += value; }
            remove { ins -= value; }
        }
        
        /// <remarks/>
        public event resetSessionCompletedEventHandler resetSessionCompleted {
            // Unsubscribing with a new delegate instance over the same method and target still
            // matches, because delegate equality compares target and method rather than instance
            // identity.
            add { inu += value; }
            remove { inu -= value; }
        }
        
        /// <remarks/>
        public event GetVitalDeviceModelCompletedEventHandler GetVitalDeviceModelCompleted {
            add { inv += value; }
            remove { inv -= value; }
        }
        
        /// <remarks/>
        public event isVitalDeviceInUseCompletedEventHandler isVitalDeviceInUseCompleted {
            add { inw += value; }
            remove { inw -= value; }
        }
        
        /// <remarks/>
        public event GetLanguagesCompletedEventHandler GetLanguagesCompleted {
            add { inx += value; }
            remove { inx -= value; }
        }
        
        /// <remarks/>
        public event GetReligionsCompletedEventHandler GetReligionsCompleted {
            add { iny += value; }
            remove { iny -= value; }
        }
        
        /// <remarks/>
        public event GetSpecialitiesCompletedEventHandler GetSpecialitiesCompleted {
            add { inz += value; }
            remove { inz -= value; }
        }
        
        /// <remarks/>
        public event updateUserViewStyleCompletedEventHandler updateUserViewStyleCompleted {
            // The view style event follows the same pattern, with the handler held only in this
            // field until it is removed.
            add { ioa += value; }
            remove { ioa -= value; }
        }
        
        /// <remarks/>
        public event GetPixelSpacingCompletedEventHandler GetPixelSpacingCompleted {
            add { iob += value; }
            remove { iob -= value; }
        }
        
        /// <remarks/>
        public event SetPixelSpacingCompletedEventHandler SetPixelSpacingCompleted {
            add { ioc += value; }
            remove { ioc -= value; }
        }
        
        /// <remarks/>
        public event SyncPatientsDownCompletedEventHandler SyncPatientsDownCompleted {
            // Subscribers to the patient sync event stay referenced by this proxy through the
            // field, so a handler whose target should be collected needs to be removed here.
            add { iod += value; }
            remove { iod -= value; }
        }
        
        /// <remarks/>
        public event updateSOMobileAppCompletedEventHandler updateSOMobileAppCompleted {
            add { ioe += value; }
            remove { ioe -= value; }
        }
        
        /// <remarks/>
        public event AndroidAuthCompletedEventHandler AndroidAuthCompleted {
            add { iof += value; }
            remove { iof -= value; }
        }
        
        /// <remarks/>
        public event setAuthCompletedEventHandler setAuthCompleted {
            add { iog += value; }
            remove { iog -= value; }
        }
        
        /// <remarks/>
        public event GetPatientTreeCompletedEventHandler GetPatientTreeCompleted {
            add { ioh += value; }
            remove { ioh -= value; }
        }
        
        /// <remarks/>
        public event GetSpecialtyTreeCompletedEventHandler GetSpecialtyTreeCompleted {
            add { ioi += value; }
            remove { ioi -= value; }
        }
        
        /// <remarks/>
        public event GetSpecialistTreeCompletedEventHandler GetSpecialistTreeCompleted {
            add { ioj += value; }
            remove { ioj -= value; }
        }
        
        /// <remarks/>
        public event GetUsersTreeByCurrentUserCompletedEventHandler GetUsersTreeByCurrentUserCompleted {
            // The last event follows the same accessor pattern as the others, storing its
            // subscribers in its own field.
            add { iok += value; }
            remove { iok -= value; }
        }
    }
}

#pragma warning restore 1591
