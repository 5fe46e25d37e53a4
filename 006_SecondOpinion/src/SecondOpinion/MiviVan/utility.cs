/*
 * Holds the subscriber lists for the completion events of a SOAP HTTP client class, with one
 * backing field per event. Every event's add and remove accessor goes through a single generic
 * helper that replaces the field's delegate in a compare-and-exchange retry loop. This lets
 * several threads subscribe at once without a lock and without losing each other's handlers.
 * Adding combines the new handler into the current invocation list and removing takes it out. The
 * accessors differ only in which field and which Delegate operation they pass.
 */
namespace SecondOpinion.MiviVan {
    
    public partial class utility : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Applies operation to the field's current delegate and value, then publishes the result
        /// atomically. The constraint is only class, so delegates are reached through object casts.
        /// Every caller passes a delegate type together with Delegate.Combine or Delegate.Remove,
        /// whose results match their arguments' type, so the cast back to T holds. A null field
        /// works too: Combine(null, h) yields h, and removing the only handler yields null, which
        /// leaves the event empty.
        /// </summary>
        private static void UpdateEventHandler<T>(ref T field, T value, System.Func<System.Delegate, System.Delegate, System.Delegate> operation) where T : class {
            // One plain read of the field seeds the loop. After that, each pass reuses the value
            // CompareExchange reported, so the field is not re-read separately.
            T current = field;
            T previous;
            // The loop exits only when the value CompareExchange found is the same reference as
            // the snapshot used, meaning the write went through. Otherwise another subscriber
            // changed the field in between, and the pass is retried.
            do {
                previous = current;
                // Delegates are immutable, so Combine and Remove build a new list and leave
                // previous untouched. This is what lets a failed pass discard updated and
                // recompute from a fresh snapshot.
                T updated = (T)(object)operation((System.Delegate)(object)previous, (System.Delegate)(object)value);
                // Stores updated only if the field still holds previous, and returns whatever the
                // field held. Example: the field holds A, one thread adds B and another adds C.
                // The first swap writes A+B; the second finds A+B instead of A, so it loops and
                // computes A+B+C, keeping both handlers.
                current = System.Threading.Interlocked.CompareExchange<T>(ref field, updated, previous);
            } while ((object)current != (object)previous);
        }
        
        /// <remarks/>
        public event schedulerCUAsSpecialistCompletedEventHandler schedulerCUAsSpecialistCompleted {
            // Combine appends to the end of the invocation list and does not check for duplicates,
            // so subscribing the same handler twice puts it in the list twice. A null value leaves
            // the list as it was.
            add { UpdateEventHandler(ref ijf, value, System.Delegate.Combine); }
            // Remove drops only the last matching occurrence. Removing a handler that was never
            // added returns the list unchanged, so the swap still succeeds without error.
            remove { UpdateEventHandler(ref ijf, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event schedulerSpecialistsAvailCompletedEventHandler schedulerSpecialistsAvailCompleted {
            add { UpdateEventHandler(ref ijg, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijg, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event GetSingleSiteSpecialistsCompletedEventHandler GetSingleSiteSpecialistsCompleted {
            add { UpdateEventHandler(ref ijh, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijh, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event schedulerCUAvailabalReferralSpecialistsCompletedEventHandler schedulerCUAvailabalReferralSpecialistsCompleted {
            add { UpdateEventHandler(ref iji, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref iji, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event schedulerCUAvailabalSpecialistsCompletedEventHandler schedulerCUAvailabalSpecialistsCompleted {
            add { UpdateEventHandler(ref ijj, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijj, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event schedulerCUAvailabilityCompletedEventHandler schedulerCUAvailabilityCompleted {
            add { UpdateEventHandler(ref ijk, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijk, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event schedulerSUAvailabilityCompletedEventHandler schedulerSUAvailabilityCompleted {
            add { UpdateEventHandler(ref ijl, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijl, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event schedulerSetAppointmentStatusCompletedEventHandler schedulerSetAppointmentStatusCompleted {
            add { UpdateEventHandler(ref ijm, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijm, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event schedulerSUsAvailabilityCompletedEventHandler schedulerSUsAvailabilityCompleted {
            add { UpdateEventHandler(ref ijn, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijn, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event schedulerSUsAvailabilityMAYBEBETTERNEEDTESTCompletedEventHandler schedulerSUsAvailabilityMAYBEBETTERNEEDTESTCompleted {
            add { UpdateEventHandler(ref ijo, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijo, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event schedulerDeleteAvailabilityCompletedEventHandler schedulerDeleteAvailabilityCompleted {
            add { UpdateEventHandler(ref ijp, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijp, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event schedulerAddAvailabilityCompletedEventHandler schedulerAddAvailabilityCompleted {
            add { UpdateEventHandler(ref ijq, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijq, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event schedulerSpecialistPatientAccessCompletedEventHandler schedulerSpecialistPatientAccessCompleted {
            add { UpdateEventHandler(ref ijr, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijr, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event schedulerPatientReferralsCompletedEventHandler schedulerPatientReferralsCompleted {
            add { UpdateEventHandler(ref ijs, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijs, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event GetUserAlertsCompletedEventHandler GetUserAlertsCompleted {
            add { UpdateEventHandler(ref ijt, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijt, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event SaveSleepWitnessQCompletedEventHandler SaveSleepWitnessQCompleted {
            add { UpdateEventHandler(ref iju, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref iju, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event LoadSleepWitnessQCompletedEventHandler LoadSleepWitnessQCompleted {
            add { UpdateEventHandler(ref ijv, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijv, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event SaveSleepRecordCompletedEventHandler SaveSleepRecordCompleted {
            add { UpdateEventHandler(ref ijw, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijw, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event LoadSleepRecordCompletedEventHandler LoadSleepRecordCompleted {
            add { UpdateEventHandler(ref ijx, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijx, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event SaveSleepWakeQCompletedEventHandler SaveSleepWakeQCompleted {
            add { UpdateEventHandler(ref ijy, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijy, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event LoadSleepWakeQCompletedEventHandler LoadSleepWakeQCompleted {
            add { UpdateEventHandler(ref ijz, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ijz, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event GetCategoryAllowOtherCompletedEventHandler GetCategoryAllowOtherCompleted {
            add { UpdateEventHandler(ref ika, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ika, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event SetCategoryAllowOtherCompletedEventHandler SetCategoryAllowOtherCompleted {
            add { UpdateEventHandler(ref ikb, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ikb, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event GetCategoryCompletedEventHandler GetCategoryCompleted {
            add { UpdateEventHandler(ref ikc, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ikc, value, System.Delegate.Remove); }
        }
        
        /// <remarks/>
        public event removeCategoriesCompletedEventHandler removeCategoriesCompleted {
            // Like every event above, this one passes its own field to the helper, so its
            // subscribers are stored separately from those of every other event.
            add { UpdateEventHandler(ref ikd, value, System.Delegate.Combine); }
            remove { UpdateEventHandler(ref ikd, value, System.Delegate.Remove); }
        }
    }
}
