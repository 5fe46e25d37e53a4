/*
 * Adds and removes subscribers for a series of completion events on a SOAP HTTP client proxy. Each
 * event keeps its handler list in its own private delegate field, from ike through ild, and no two
 * events share a field. The add accessors build a new delegate with Delegate.Combine, and the
 * remove accessors build one with Delegate.Remove. The new delegate is then published with
 * Interlocked.CompareExchange. If another thread changed the field in the meantime, the accessor
 * retries, so concurrent subscribers don't overwrite each other and no lock is taken. Any code
 * that raises one of these events reads the same field these accessors write.
 */
using SecondOpinion.Bus;
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;

namespace SecondOpinion.MiviVan {
    public partial class utility : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event saveCategoriesCompletedEventHandler saveCategoriesCompleted {
            // Subscribing without a lock works by retrying. Read the field, combine the new
            // handler into that snapshot, and write the result only if the field still holds the
            // snapshot. Otherwise start over from whatever value the swap found.
            add {
                // The first read can be stale by the time of the swap, and the loop handles that.
                // The field is null while no handler is attached, and Combine accepts null.
                saveCategoriesCompletedEventHandler current = this.ike;
                saveCategoriesCompletedEventHandler expected;
                do {
                    // The snapshot the new list is built from. The swap lands only if the field
                    // still holds this exact instance.
                    expected = current;
                    // Delegates are immutable, so Combine returns a new multicast delegate and
                    // leaves expected untouched. With expected null it returns value itself. With
                    // value null it returns expected, so subscribing null changes nothing. The
                    // cast is needed because Combine is typed as Delegate.
                    saveCategoriesCompletedEventHandler updated = ((saveCategoriesCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // CompareExchange stores updated only if the field still references expected,
                    // and it always returns the value it found. Equal references mean the write
                    // happened. Anything else is the newer list another thread stored, and it
                    // seeds the next pass.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ike, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Unsubscribing uses the same snapshot-and-swap loop as the add accessor. The only
            // difference is that the new list comes from Delegate.Remove instead of Combine.
            remove {
                // Null here means nothing is subscribed. Remove then returns null as well, and the
                // swap writes null over null, which ends the loop on its first pass.
                saveCategoriesCompletedEventHandler current = this.ike;
                saveCategoriesCompletedEventHandler expected;
                do {
                    expected = current;
                    // Remove takes out the last occurrence of value's invocation list. For
                    // example, with handlers A, B, A it leaves A, B. If value isn't in the list,
                    // expected comes back unchanged. Removing the only handler yields null.
                    saveCategoriesCompletedEventHandler updated = ((saveCategoriesCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // When Remove returned expected unchanged, this swap rewrites the same
                    // reference. The comparison below then passes, and unsubscribing an absent
                    // handler is a harmless no-op.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ike, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }

        /// <remarks/>
        public event PHAHeightWeightSubmitCompletedEventHandler PHAHeightWeightSubmitCompleted {
            // Same lock-free add as the other events, applied to the ikf field. A handler
            // registered twice here is invoked twice, because Combine does not filter duplicates.
            add {
                // This is only a snapshot of ikf; the loop re-reads through the swap result
                // instead of through this variable.
                PHAHeightWeightSubmitCompletedEventHandler current = this.ikf;
                PHAHeightWeightSubmitCompletedEventHandler expected;
                do {
                    expected = current;
                    // The handler is appended after the existing ones. For example, with A
                    // subscribed, adding B gives the invocation order A then B.
                    PHAHeightWeightSubmitCompletedEventHandler updated = ((PHAHeightWeightSubmitCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Two threads adding at once both succeed. Suppose ikf holds A, and threads
                    // add B and C. Whichever swaps first stores A+B. The other's swap finds A+B
                    // instead of A, so it fails and loops, and then stores A+B+C.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikf, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Removing from ikf mirrors its add: compute, swap, retry on conflict.
            remove {
                PHAHeightWeightSubmitCompletedEventHandler current = this.ikf;
                PHAHeightWeightSubmitCompletedEventHandler expected;
                do {
                    expected = current;
                    // If a handler was added twice, one removal drops only the later copy, so the
                    // handler still runs once.
                    PHAHeightWeightSubmitCompletedEventHandler updated = ((PHAHeightWeightSubmitCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // A failed swap leaves ikf untouched. Nothing partial is ever published, so
                    // readers see either the old list or the new one.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikf, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event PHAPregnancyTestSubmitCompletedEventHandler PHAPregnancyTestSubmitCompleted {
            // The ikg field gets the same optimistic add loop. Under heavy contention it may spin
            // more than once, but it never blocks.
            add {
                PHAPregnancyTestSubmitCompletedEventHandler current = this.ikg;
                PHAPregnancyTestSubmitCompletedEventHandler expected;
                do {
                    expected = current;
                    // Combine of a non-null list and a non-null value always makes a fresh
                    // instance, so updated never equals expected by reference in that case.
                    PHAPregnancyTestSubmitCompletedEventHandler updated = ((PHAPregnancyTestSubmitCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // The exchange is atomic with respect to other Interlocked operations and
                    // reads of the reference field, so a concurrent remove on ikg cannot
                    // interleave with this write.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikg, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Removal for ikg follows the shared pattern, reading the field once before the loop.
            remove {
                PHAPregnancyTestSubmitCompletedEventHandler current = this.ikg;
                PHAPregnancyTestSubmitCompletedEventHandler expected;
                do {
                    expected = current;
                    // Remove matches by method and target, not by instance. A newly created
                    // delegate pointing to the same method on the same object still unsubscribes
                    // the earlier one.
                    PHAPregnancyTestSubmitCompletedEventHandler updated = ((PHAPregnancyTestSubmitCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikg, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event PHAReviewedSubmitCompletedEventHandler PHAReviewedSubmitCompleted {
            // Add accessor for the ikh list, built on the same compare-and-swap retry.
            add {
                PHAReviewedSubmitCompletedEventHandler current = this.ikh;
                PHAReviewedSubmitCompletedEventHandler expected;
                do {
                    expected = current;
                    PHAReviewedSubmitCompletedEventHandler updated = ((PHAReviewedSubmitCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Exiting the loop needs the swap to have seen exactly expected. Until then
                    // current carries the newest ikh value into the next pass.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikh, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ikh; an empty field stays null.
            remove {
                PHAReviewedSubmitCompletedEventHandler current = this.ikh;
                PHAReviewedSubmitCompletedEventHandler expected;
                do {
                    expected = current;
                    PHAReviewedSubmitCompletedEventHandler updated = ((PHAReviewedSubmitCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Only a reference match counts as success here, as in every accessor in this
                    // class.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikh, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event getDOMReferralImagesCompletedEventHandler getDOMReferralImagesCompleted {
            // Add accessor for iki, same retry scheme.
            add {
                getDOMReferralImagesCompletedEventHandler current = this.iki;
                getDOMReferralImagesCompletedEventHandler expected;
                do {
                    expected = current;
                    // The list stays ordered by subscription, and that order is the order in which
                    // handlers run when the event fires.
                    getDOMReferralImagesCompletedEventHandler updated = ((getDOMReferralImagesCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // The loop condition below uses object.ReferenceEquals rather than ==. The ==
                    // operator on delegates compares invocation lists by value, so a different
                    // instance with equal contents would wrongly end the loop after a failed swap.
                    current = System.Threading.Interlocked.CompareExchange(ref this.iki, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for iki; removing from null or removing null both leave the field as
            // it was.
            remove {
                getDOMReferralImagesCompletedEventHandler current = this.iki;
                getDOMReferralImagesCompletedEventHandler expected;
                do {
                    expected = current;
                    // If value is null, Remove returns expected unchanged, so unsubscribing null
                    // does nothing.
                    getDOMReferralImagesCompletedEventHandler updated = ((getDOMReferralImagesCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.iki, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event CommitDocCSToolStateCompletedEventHandler CommitDocCSToolStateCompleted {
            // Add accessor for ikj using the shared lock-free loop.
            add {
                CommitDocCSToolStateCompletedEventHandler current = this.ikj;
                CommitDocCSToolStateCompletedEventHandler expected;
                do {
                    expected = current;
                    CommitDocCSToolStateCompletedEventHandler updated = ((CommitDocCSToolStateCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // The exchange returns the prior ikj value whether or not it wrote. That value
                    // becomes current for the comparison below.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikj, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ikj.
            remove {
                CommitDocCSToolStateCompletedEventHandler current = this.ikj;
                CommitDocCSToolStateCompletedEventHandler expected;
                do {
                    expected = current;
                    // Removing a multicast value takes out its whole invocation list as one
                    // contiguous run, and only when that run appears in expected.
                    CommitDocCSToolStateCompletedEventHandler updated = ((CommitDocCSToolStateCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikj, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }

        /// <remarks/>
        public event GetDocCSToolStateCompletedEventHandler GetDocCSToolStateCompleted {
            // Add accessor for ikk, same pattern.
            add {
                GetDocCSToolStateCompletedEventHandler current = this.ikk;
                GetDocCSToolStateCompletedEventHandler expected;
                do {
                    expected = current;
                    GetDocCSToolStateCompletedEventHandler updated = ((GetDocCSToolStateCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // On a conflict the loop discards updated and rebuilds it from the fresh
                    // value. Building the new list from a stale snapshot would silently drop
                    // another thread's subscription.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikk, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ikk.
            remove {
                GetDocCSToolStateCompletedEventHandler current = this.ikk;
                GetDocCSToolStateCompletedEventHandler expected;
                do {
                    expected = current;
                    GetDocCSToolStateCompletedEventHandler updated = ((GetDocCSToolStateCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Once the last ikk handler is removed, the field returns to null, which is
                    // the same state as never having had a subscriber.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikk, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event GetVital_ComServerCompletedEventHandler GetVital_ComServerCompleted {
            // Add accessor for ikl.
            add {
                GetVital_ComServerCompletedEventHandler current = this.ikl;
                GetVital_ComServerCompletedEventHandler expected;
                do {
                    expected = current;
                    GetVital_ComServerCompletedEventHandler updated = ((GetVital_ComServerCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // The swap writes ikl only if no other accessor changed it since the snapshot.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikl, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ikl.
            remove {
                GetVital_ComServerCompletedEventHandler current = this.ikl;
                GetVital_ComServerCompletedEventHandler expected;
                do {
                    expected = current;
                    GetVital_ComServerCompletedEventHandler updated = ((GetVital_ComServerCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Same reference test decides success; a failure retries with the value
                    // returned here.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikl, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event GetUserDefaultSiteCompletedEventHandler GetUserDefaultSiteCompleted {
            // Add accessor for ikm.
            add {
                GetUserDefaultSiteCompletedEventHandler current = this.ikm;
                GetUserDefaultSiteCompletedEventHandler expected;
                do {
                    expected = current;
                    GetUserDefaultSiteCompletedEventHandler updated = ((GetUserDefaultSiteCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Publishes the combined ikm list in one atomic step.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikm, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ikm.
            remove {
                GetUserDefaultSiteCompletedEventHandler current = this.ikm;
                GetUserDefaultSiteCompletedEventHandler expected;
                do {
                    expected = current;
                    GetUserDefaultSiteCompletedEventHandler updated = ((GetUserDefaultSiteCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Absent handlers leave ikm unchanged and the loop exits on its first pass.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikm, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event GetUserSitesCompletedEventHandler GetUserSitesCompleted {
            // Add accessor for ikn.
            add {
                GetUserSitesCompletedEventHandler current = this.ikn;
                GetUserSitesCompletedEventHandler expected;
                do {
                    expected = current;
                    GetUserSitesCompletedEventHandler updated = ((GetUserSitesCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into ikn; conflicts loop with the returned value.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikn, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ikn.
            remove {
                GetUserSitesCompletedEventHandler current = this.ikn;
                GetUserSitesCompletedEventHandler expected;
                do {
                    expected = current;
                    GetUserSitesCompletedEventHandler updated = ((GetUserSitesCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Publishes the shortened ikn list, or null after the last removal.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikn, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event SetCorvid19TestedCompletedEventHandler SetCorvid19TestedCompleted {
            // Add accessor for iko, same scheme.
            add {
                SetCorvid19TestedCompletedEventHandler current = this.iko;
                SetCorvid19TestedCompletedEventHandler expected;
                do {
                    expected = current;
                    SetCorvid19TestedCompletedEventHandler updated = ((SetCorvid19TestedCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into iko guarded by the reference check below.
                    current = System.Threading.Interlocked.CompareExchange(ref this.iko, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for iko.
            remove {
                SetCorvid19TestedCompletedEventHandler current = this.iko;
                SetCorvid19TestedCompletedEventHandler expected;
                do {
                    expected = current;
                    SetCorvid19TestedCompletedEventHandler updated = ((SetCorvid19TestedCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Writes the reduced iko list only when no concurrent change intervened.
                    current = System.Threading.Interlocked.CompareExchange(ref this.iko, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event SaveCapturedFileCompletedEventHandler SaveCapturedFileCompleted {
            // Add accessor for ikp.
            add {
                SaveCapturedFileCompletedEventHandler current = this.ikp;
                SaveCapturedFileCompletedEventHandler expected;
                do {
                    expected = current;
                    SaveCapturedFileCompletedEventHandler updated = ((SaveCapturedFileCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Atomic publish into ikp.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikp, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ikp.
            remove {
                SaveCapturedFileCompletedEventHandler current = this.ikp;
                SaveCapturedFileCompletedEventHandler expected;
                do {
                    expected = current;
                    SaveCapturedFileCompletedEventHandler updated = ((SaveCapturedFileCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Atomic publish of the ikp list after removal.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikp, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event GetPatientNameByIdCompletedEventHandler GetPatientNameByIdCompleted {
            // Add accessor for ikq.
            add {
                GetPatientNameByIdCompletedEventHandler current = this.ikq;
                GetPatientNameByIdCompletedEventHandler expected;
                do {
                    expected = current;
                    GetPatientNameByIdCompletedEventHandler updated = ((GetPatientNameByIdCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into ikq; retried until it lands.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikq, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ikq.
            remove {
                GetPatientNameByIdCompletedEventHandler current = this.ikq;
                GetPatientNameByIdCompletedEventHandler expected;
                do {
                    expected = current;
                    GetPatientNameByIdCompletedEventHandler updated = ((GetPatientNameByIdCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Same retry condition as every other remove here.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikq, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event GetFitbitEmailedAuthRequestCountCompletedEventHandler GetFitbitEmailedAuthRequestCountCompleted {
            // Add accessor for ikr.
            add {
                GetFitbitEmailedAuthRequestCountCompletedEventHandler current = this.ikr;
                GetFitbitEmailedAuthRequestCountCompletedEventHandler expected;
                do {
                    expected = current;
                    GetFitbitEmailedAuthRequestCountCompletedEventHandler updated = ((GetFitbitEmailedAuthRequestCountCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into ikr.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikr, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ikr.
            remove {
                GetFitbitEmailedAuthRequestCountCompletedEventHandler current = this.ikr;
                GetFitbitEmailedAuthRequestCountCompletedEventHandler expected;
                do {
                    expected = current;
                    GetFitbitEmailedAuthRequestCountCompletedEventHandler updated = ((GetFitbitEmailedAuthRequestCountCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Writes the new ikr list, or null when emptied.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikr, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event SendFitbitAuthorizationRequestCompletedEventHandler SendFitbitAuthorizationRequestCompleted {
            // Add accessor for iks.
            add {
                SendFitbitAuthorizationRequestCompletedEventHandler current = this.iks;
                SendFitbitAuthorizationRequestCompletedEventHandler expected;
                do {
                    expected = current;
                    SendFitbitAuthorizationRequestCompletedEventHandler updated = ((SendFitbitAuthorizationRequestCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into iks.
                    current = System.Threading.Interlocked.CompareExchange(ref this.iks, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for iks.
            remove {
                SendFitbitAuthorizationRequestCompletedEventHandler current = this.iks;
                SendFitbitAuthorizationRequestCompletedEventHandler expected;
                do {
                    expected = current;
                    SendFitbitAuthorizationRequestCompletedEventHandler updated = ((SendFitbitAuthorizationRequestCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Publishes the iks list without the removed handler.
                    current = System.Threading.Interlocked.CompareExchange(ref this.iks, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event GetFitbitSleepSummaryCompletedEventHandler GetFitbitSleepSummaryCompleted {
            // Add accessor for ikt.
            add {
                GetFitbitSleepSummaryCompletedEventHandler current = this.ikt;
                GetFitbitSleepSummaryCompletedEventHandler expected;
                do {
                    expected = current;
                    GetFitbitSleepSummaryCompletedEventHandler updated = ((GetFitbitSleepSummaryCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into ikt.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikt, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ikt.
            remove {
                GetFitbitSleepSummaryCompletedEventHandler current = this.ikt;
                GetFitbitSleepSummaryCompletedEventHandler expected;
                do {
                    expected = current;
                    GetFitbitSleepSummaryCompletedEventHandler updated = ((GetFitbitSleepSummaryCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Publishes the ikt list after removal.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikt, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event GetFitbitActivitySummaryCompletedEventHandler GetFitbitActivitySummaryCompleted {
            // Add accessor for iku.
            add {
                GetFitbitActivitySummaryCompletedEventHandler current = this.iku;
                GetFitbitActivitySummaryCompletedEventHandler expected;
                do {
                    expected = current;
                    GetFitbitActivitySummaryCompletedEventHandler updated = ((GetFitbitActivitySummaryCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into iku.
                    current = System.Threading.Interlocked.CompareExchange(ref this.iku, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for iku.
            remove {
                GetFitbitActivitySummaryCompletedEventHandler current = this.iku;
                GetFitbitActivitySummaryCompletedEventHandler expected;
                do {
                    expected = current;
                    GetFitbitActivitySummaryCompletedEventHandler updated = ((GetFitbitActivitySummaryCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Publishes the iku list after removal.
                    current = System.Threading.Interlocked.CompareExchange(ref this.iku, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event GetOuraRingEmailedAuthRequestCountCompletedEventHandler GetOuraRingEmailedAuthRequestCountCompleted {
            // Add accessor for ikv.
            add {
                GetOuraRingEmailedAuthRequestCountCompletedEventHandler current = this.ikv;
                GetOuraRingEmailedAuthRequestCountCompletedEventHandler expected;
                do {
                    expected = current;
                    GetOuraRingEmailedAuthRequestCountCompletedEventHandler updated = ((GetOuraRingEmailedAuthRequestCountCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into ikv.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikv, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ikv.
            remove {
                GetOuraRingEmailedAuthRequestCountCompletedEventHandler current = this.ikv;
                GetOuraRingEmailedAuthRequestCountCompletedEventHandler expected;
                do {
                    expected = current;
                    GetOuraRingEmailedAuthRequestCountCompletedEventHandler updated = ((GetOuraRingEmailedAuthRequestCountCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Publishes the ikv list after removal.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikv, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event SendOuraRingAuthorizationRequestCompletedEventHandler SendOuraRingAuthorizationRequestCompleted {
            // Add accessor for ikw.
            add {
                SendOuraRingAuthorizationRequestCompletedEventHandler current = this.ikw;
                SendOuraRingAuthorizationRequestCompletedEventHandler expected;
                do {
                    expected = current;
                    SendOuraRingAuthorizationRequestCompletedEventHandler updated = ((SendOuraRingAuthorizationRequestCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into ikw.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikw, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ikw.
            remove {
                SendOuraRingAuthorizationRequestCompletedEventHandler current = this.ikw;
                SendOuraRingAuthorizationRequestCompletedEventHandler expected;
                do {
                    expected = current;
                    SendOuraRingAuthorizationRequestCompletedEventHandler updated = ((SendOuraRingAuthorizationRequestCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Publishes the ikw list after removal.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikw, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event GetOuraringSleepSummaryCompletedEventHandler GetOuraringSleepSummaryCompleted {
            // Add accessor for ikx.
            add {
                GetOuraringSleepSummaryCompletedEventHandler current = this.ikx;
                GetOuraringSleepSummaryCompletedEventHandler expected;
                do {
                    expected = current;
                    GetOuraringSleepSummaryCompletedEventHandler updated = ((GetOuraringSleepSummaryCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into ikx.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikx, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ikx.
            remove {
                GetOuraringSleepSummaryCompletedEventHandler current = this.ikx;
                GetOuraringSleepSummaryCompletedEventHandler expected;
                do {
                    expected = current;
                    GetOuraringSleepSummaryCompletedEventHandler updated = ((GetOuraringSleepSummaryCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Publishes the ikx list after removal.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikx, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
        
        /// <remarks/>
        public event GetOuraringActivitySummaryCompletedEventHandler GetOuraringActivitySummaryCompleted {
            // Add accessor for iky.
            add {
                GetOuraringActivitySummaryCompletedEventHandler current = this.iky;
                GetOuraringActivitySummaryCompletedEventHandler expected;
                do {
                    expected = current;
                    GetOuraringActivitySummaryCompletedEventHandler updated = ((GetOuraringActivitySummaryCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into iky.
                    current = System.Threading.Interlocked.CompareExchange(ref this.iky, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for iky.
            remove {
                GetOuraringActivitySummaryCompletedEventHandler current = this.iky;
                GetOuraringActivitySummaryCompletedEventHandler expected;
                do {
                    expected = current;
                    GetOuraringActivitySummaryCompletedEventHandler updated = ((GetOuraringActivitySummaryCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Publishes the iky list after removal.
                    current = System.Threading.Interlocked.CompareExchange(ref this.iky, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }

        /// <summary>
        /// Backed by ikz, with the same lock-free add and remove loops as the events above.
        /// Handlers run in subscription order, and a duplicate subscription runs twice.
        /// </summary>
        public event DeleteVitalsCompletedEventHandler DeleteVitalsCompleted {
            add {
                DeleteVitalsCompletedEventHandler current = this.ikz;
                DeleteVitalsCompletedEventHandler expected;
                do {
                    expected = current;
                    DeleteVitalsCompletedEventHandler updated = ((DeleteVitalsCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into ikz; the loop retries if another thread changed it first.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikz, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            remove {
                DeleteVitalsCompletedEventHandler current = this.ikz;
                DeleteVitalsCompletedEventHandler expected;
                do {
                    expected = current;
                    DeleteVitalsCompletedEventHandler updated = ((DeleteVitalsCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Publishes the ikz list after removal, or null once the last handler is gone.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ikz, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }

        /// <remarks/>
        public event AddVitalsCompletedEventHandler AddVitalsCompleted {
            // Add accessor for ila.
            add {
                AddVitalsCompletedEventHandler current = this.ila;
                AddVitalsCompletedEventHandler expected;
                do {
                    expected = current;
                    AddVitalsCompletedEventHandler updated = ((AddVitalsCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into ila.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ila, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ila.
            remove {
                AddVitalsCompletedEventHandler current = this.ila;
                AddVitalsCompletedEventHandler expected;
                do {
                    expected = current;
                    AddVitalsCompletedEventHandler updated = ((AddVitalsCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Publishes the ila list after removal.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ila, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }

        /// <remarks/>
        public event getPatientVitalsCompletedEventHandler getPatientVitalsCompleted {
            // Add accessor for ilb.
            add {
                getPatientVitalsCompletedEventHandler current = this.ilb;
                getPatientVitalsCompletedEventHandler expected;
                do {
                    expected = current;
                    getPatientVitalsCompletedEventHandler updated = ((getPatientVitalsCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into ilb.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ilb, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ilb.
            remove {
                getPatientVitalsCompletedEventHandler current = this.ilb;
                getPatientVitalsCompletedEventHandler expected;
                do {
                    expected = current;
                    getPatientVitalsCompletedEventHandler updated = ((getPatientVitalsCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Publishes the ilb list after removal.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ilb, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }

        /// <remarks/>
        public event signalRforToggleConsultationCompleteExposedCompletedEventHandler signalRforToggleConsultationCompleteExposedCompleted {
            // Add accessor for ilc.
            add {
                signalRforToggleConsultationCompleteExposedCompletedEventHandler current = this.ilc;
                signalRforToggleConsultationCompleteExposedCompletedEventHandler expected;
                do {
                    expected = current;
                    signalRforToggleConsultationCompleteExposedCompletedEventHandler updated = ((signalRforToggleConsultationCompleteExposedCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into ilc.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ilc, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ilc.
            remove {
                signalRforToggleConsultationCompleteExposedCompletedEventHandler current = this.ilc;
                signalRforToggleConsultationCompleteExposedCompletedEventHandler expected;
                do {
                    expected = current;
                    signalRforToggleConsultationCompleteExposedCompletedEventHandler updated = ((signalRforToggleConsultationCompleteExposedCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Publishes the ilc list after removal.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ilc, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }

        /// <remarks/>
        public event cornerStoneAuditCompletedEventHandler cornerStoneAuditCompleted {
            // Add accessor for ild, the last event using the shared pattern.
            add {
                cornerStoneAuditCompletedEventHandler current = this.ild;
                cornerStoneAuditCompletedEventHandler expected;
                do {
                    expected = current;
                    cornerStoneAuditCompletedEventHandler updated = ((cornerStoneAuditCompletedEventHandler)(System.Delegate.Combine(expected, value)));
                    // Swap into ild; a mismatch sends the loop round with the newer value.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ild, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
            // Remove accessor for ild.
            remove {
                cornerStoneAuditCompletedEventHandler current = this.ild;
                cornerStoneAuditCompletedEventHandler expected;
                do {
                    expected = current;
                    cornerStoneAuditCompletedEventHandler updated = ((cornerStoneAuditCompletedEventHandler)(System.Delegate.Remove(expected, value)));
                    // Publishes the ild list after removal, or null when it held only the removed
                    // handler.
                    current = System.Threading.Interlocked.CompareExchange(ref this.ild, updated, expected);
                }
                while ((object.ReferenceEquals(current, expected) == false));
            }
        }
    }
}
