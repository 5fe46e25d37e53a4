/*
 * Declares public events on a partial SOAP client class derived from SoapHttpClientProtocol, each
 * named for a service operation's completion. Every event has explicit add and remove accessors
 * that combine a subscriber into, or remove it from, its own private delegate field, so each event
 * keeps a separate invocation list. No two events here share a field.
 */
namespace SecondOpinion.MiviVan
{
    public partial class utility : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public event UnassignCUFromReferralCompletedEventHandler UnassignCUFromReferralCompleted
        {
            // The += on a delegate field combines through Delegate.Combine, so adding a null
            // handler leaves the list as it was.
            add { ile += value; }
            // Removing a handler that was never added leaves the field unchanged. Removing the
            // last remaining handler sets the field back to null, so code that raises the event
            // needs a null check first.
            remove { ile -= value; }
        }

        public event UnassignPublicFromReferralCompletedEventHandler UnassignPublicFromReferralCompleted
        {
            // If the same handler is subscribed twice, it sits in the list twice and runs twice
            // each time the event is raised. A single removal takes out only its last occurrence.
            add { ilf += value; }
            remove { ilf -= value; }
        }

        public event UnMarkReferralReadyCompletedEventHandler UnMarkReferralReadyCompleted
        {
            add { ilg += value; }
            remove { ilg -= value; }
        }

        public event AddNewSpecialtyCompletedEventHandler AddNewSpecialtyCompleted
        {
            // Each add and remove pair must name the same field. Copying a block for a new event
            // without changing the field would merge two events' subscriber lists.
            add { ilh += value; }
            remove { ilh -= value; }
        }

        public event ToggleESSDraftCompletedEventHandler ToggleESSDraftCompleted
        {
            add { ili += value; }
            remove { ili -= value; }
        }

        public event ToggleESSLockCompletedEventHandler ToggleESSLockCompleted
        {
            add { ilj += value; }
            remove { ilj -= value; }
        }

        public event ToggleSWQDraftCompletedEventHandler ToggleSWQDraftCompleted
        {
            add { ilk += value; }
            remove { ilk -= value; }
        }

        public event ToggleSWQLockCompletedEventHandler ToggleSWQLockCompleted
        {
            add { ill += value; }
            remove { ill -= value; }
        }

        public event ToggleSRDraftCompletedEventHandler ToggleSRDraftCompleted
        {
            add { ilm += value; }
            remove { ilm -= value; }
        }

        public event ToggleSRLockCompletedEventHandler ToggleSRLockCompleted
        {
            add { iln += value; }
            remove { iln -= value; }
        }

        public event ToggleSWakeQDraftCompletedEventHandler ToggleSWakeQDraftCompleted
        {
            add { ilo += value; }
            remove { ilo -= value; }
        }

        public event ToggleSWakeQLockCompletedEventHandler ToggleSWakeQLockCompleted
        {
            add { ilp += value; }
            remove { ilp -= value; }
        }

        public event TogglePatientLockCompletedEventHandler TogglePatientLockCompleted
        {
            add { ilq += value; }
            remove { ilq -= value; }
        }

        public event ToggleReferralLockCompletedEventHandler ToggleReferralLockCompleted
        {
            add { ilr += value; }
            remove { ilr -= value; }
        }

        public event ToggleReferralReadyCompletedEventHandler ToggleReferralReadyCompleted
        {
            // This event keeps its own list, separate from ToggleReferralLockCompleted above, so a
            // handler attached there is not called here.
            add { ils += value; }
            remove { ils -= value; }
        }

        public event ForceReferralCompleteCompletedEventHandler ForceReferralCompleteCompleted
        {
            // ForceReferralCompleteCompleted and ToggleReferralCompleteCompleted are distinct
            // events with separate fields. A handler on one never runs for the other.
            add { ilt += value; }
            remove { ilt -= value; }
        }

        public event ToggleReferralCompleteCompletedEventHandler ToggleReferralCompleteCompleted
        {
            add { ilu += value; }
            remove { ilu -= value; }
        }

        public event ToggleConsultationCompleteCompletedEventHandler ToggleConsultationCompleteCompleted
        {
            add { ilv += value; }
            remove { ilv -= value; }
        }

        public event ToggleShareActiveCompletedEventHandler ToggleShareActiveCompleted
        {
            add { ilw += value; }
            remove { ilw -= value; }
        }

        public event testingCompletedEventHandler testingCompleted
        {
            // Events named with a lowercase start use the same accessor pattern as the rest.
            add { ilx += value; }
            remove { ilx -= value; }
        }

        public event DeleteShareCompletedEventHandler DeleteShareCompleted
        {
            add { ily += value; }
            remove { ily -= value; }
        }

        public event DeleteMyShareCompletedEventHandler DeleteMyShareCompleted
        {
            add { ilz += value; }
            remove { ilz -= value; }
        }

        public event deleteObjCompletedEventHandler deleteObjCompleted
        {
            add { ima += value; }
            remove { ima -= value; }
        }

        public event RenameObjCompletedEventHandler RenameObjCompleted
        {
            add { imb += value; }
            remove { imb -= value; }
        }

        public event UnQuarantineObjCompletedEventHandler UnQuarantineObjCompleted
        {
            add { imc += value; }
            remove { imc -= value; }
        }

        public event moveObjCompletedEventHandler moveObjCompleted
        {
            add { imd += value; }
            remove { imd -= value; }
        }

        public event UploadDocumentLinkCompletedEventHandler UploadDocumentLinkCompleted
        {
            add { ime += value; }
            remove { ime -= value; }
        }

        public event copyObjCompletedEventHandler copyObjCompleted
        {
            // The same add and remove rules about null, duplicate and absent handlers apply to
            // this last event as to every other.
            add { imf += value; }
            remove { imf -= value; }
        }
    }
}
