/*
 * Exposes session-enabled web methods that list SAFE care form authors and forms for a site, move
 * a referral's created date with an audit entry, and start a peer review of a document. Each
 * method first checks the session's authentication, then loads the current user inside a
 * UnitOfWorkScope and checks that user's access to the relevant site before reading or writing.
 * The form listing turns facility-local date filters into UTC bounds, and turns stored times back
 * into facility time for display, using the time zone resolved from the request's IANA name.
 * Starting a peer review runs its validation, inserts and image file copies in one database
 * transaction, and sends the SignalR and email notifications only after a confirmed commit. Its
 * helpers build responses, prepare image copies, append image sections to the snapshot HTML and
 * recover when a concurrent request created the review first.
 */
using myLFLib;
using MiteRen.DataModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Infrastructure;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.Services;
using System.Web.Script.Serialization;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using Newtonsoft.Json;
using SecondOpinion.CommCenter;
namespace SecondOpinion.ws
{
    public partial class utility : System.Web.Services.WebService
    {
        /// <summary>
        /// Returns the distinct authors of SAFE care forms whose patients belong to the requested
        /// site, sorted by "Last, First". Every rejection (no session, bad site ID, unknown user or
        /// site, no site access) yields an empty list rather than an error, so an empty result
        /// covers both a refusal and a site without forms.
        /// </summary>
        [WebMethod(EnableSession = true)]
         public List<SafeCareFormProvidersOfSiteResponseClass> GetSafeCareFormProvidersOfSite(SafeCareFormProvidersOfSiteRequestClass request)
            {
                var responseList = new List<SafeCareFormProvidersOfSiteResponseClass>();

                if (!UserIsAuthenticated())
                    return responseList;

                if (request == null || request.SiteId <= 0)
                    return responseList;

                using (var DC = new UnitOfWorkScope())
                {
                    var user = DC.DbContext.Users.FirstOrDefault(x => x.UserID == CurrentUser.UserID);
                    if (user == null)
                        return responseList;

                    var site = DC.DbContext.Sites.FirstOrDefault(x => x.SiteID == request.SiteId);
                    if (site == null)
                        return responseList;

                    if (!_Bus.UserHasAccessToSite(user, site, false))
                        return responseList;

                    if (request == null || request.SiteId <= 0)
                        return responseList;

                    // Only authors whose Roles value equals "siteuser" exactly are listed.
                    // Distinct runs on the projected ID and name pair, so a provider with many
                    // forms appears once, and the ordering by name is applied after it.
                    responseList = DC.DbContext.SAFECareForms
                        .Where(x =>
                            x.Document.Patient.Site.SiteID == request.SiteId
                            && x.Document.Author != null
                            && x.Document.Author.Roles == "siteuser"
                        )
                        .Select(x => new SafeCareFormProvidersOfSiteResponseClass
                        {
                            ProviderUserID = x.Document.Author.UserID,
                            ProviderName = x.Document.Author.LastName + ", " + x.Document.Author.FirstName
                        })
                        .Distinct()
                        .OrderBy(x => x.ProviderName)
                        .ToList();


                }

                    return responseList;
        }

        /// <summary>
        /// Lists one provider's SAFE care forms on a site, newest first, optionally limited to a
        /// range of facility-local dates, with each creation time rendered in the facility's zone.
        /// Rejections give an empty list, as in GetSafeCareFormProvidersOfSite.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public List<SafeCareFormsOfProviderOnSiteResponseClass> GetSafeCareFormsOfProviderOnSite(SafeCareFormsOfProviderOnSiteRequestClass request)
        {
            var responseList = new List<SafeCareFormsOfProviderOnSiteResponseClass>();

            if (!UserIsAuthenticated())
                return responseList;

            if (request == null || request.SiteId <= 0 || request.ProviderUserID <= 0)
                return responseList;

            using (var dc = new UnitOfWorkScope())
            {
                var currentUser = dc.DbContext.Users
                    .FirstOrDefault(x => x.UserID == CurrentUser.UserID);

                var providerUser = dc.DbContext.Users
                    .FirstOrDefault(x => x.UserID == request.ProviderUserID);

                var site = dc.DbContext.Sites
                    .FirstOrDefault(x => x.SiteID == request.SiteId);

                if (currentUser == null || providerUser == null || site == null)
                    return responseList;

                if (!_Bus.UserHasAccessToSite(currentUser, site, false))
                    return responseList;

                // An empty or unmappable IANA name gives UTC, so dates are then both filtered and
                // displayed as UTC.
                var tz = GetTimeZoneInfoFromRequest(request.IANA);

                DateTime? dateRangeStartUtc = null;
                DateTime? dateRangeEndUtc = null;

                //start: local facility date, inclusive
                if (TryParseDateOnly(request.DateStringRangeStart, out var startLocalDate))
                {
                    // Unspecified kind makes ConvertTimeToUtc read the value as wall-clock time in
                    // tz; a Local kind would be rejected whenever tz is not the server's local
                    // zone. In a zone at UTC-5, the start date's local midnight becomes 05:00 UTC
                    // on that day.
                    var startLocal = DateTime.SpecifyKind(startLocalDate.Date, DateTimeKind.Unspecified);
                    dateRangeStartUtc = TimeZoneInfo.ConvertTimeToUtc(startLocal, tz);
                }

                //end: local facility date, inclusive => converted to exclusive next midnight
                if (TryParseDateOnly(request.DateStringRangeEnd, out var endLocalDate))
                {
                    // Adding a day turns the inclusive last date into an exclusive bound: with tz
                    // at UTC-5, an end date D becomes D+1 00:00 local, which is 05:00 UTC on D+1,
                    // and the query keeps CreatedDt strictly below it. An empty or unparseable
                    // string leaves that side of the range open.
                    var endLocobsolete = DateTime.SpecifyKind(endLocalDate.Date.AddDays(1), DateTimeKind.Unspecified);
                    dateRangeEndUtc = TimeZoneInfo.ConvertTimeToUtc(endLocobsolete, tz);
                }



              

                // The provider is matched by the loaded user's ID; unlike the provider list, the
                // author's role is not filtered here.
                var query = dc.DbContext.SAFECareForms
                    .Where(x =>
                        x.Document.Patient.Site.SiteID == site.SiteID &&
                        x.Document.Author != null &&
                        x.Document.Author.UserID == providerUser.UserID);

                // Each bound is added only when its date parsed, so a start alone gives an
                // open-ended range and neither gives every form of the provider on the site.
                if (dateRangeStartUtc.HasValue)
                {
                    var start = dateRangeStartUtc.Value;
                    query = query.Where(x => x.Document.CreatedDt >= start);
                }

                if (dateRangeEndUtc.HasValue)
                {
                    var end = dateRangeEndUtc.Value;
                    query = query.Where(x => x.Document.CreatedDt < end);
                }

                // ToList runs the query before the Select, so the time zone conversion and string
                // formatting happen in memory rather than in the database query.
                responseList = query
                    .OrderByDescending(x => x.Document.CreatedDt)
                    .ToList()
                    .Select(x =>
                    {
                        // Stored values are treated as UTC: a Utc kind is kept and any other kind
                        // becomes Unspecified, which ConvertTimeFromUtc reads as UTC; a Local kind
                        // passed unchanged would make it throw.
                        var createdUtc = DateTime.SpecifyKind(
                            x.Document.CreatedDt,
                            x.Document.CreatedDt.Kind == DateTimeKind.Utc ? DateTimeKind.Utc : DateTimeKind.Unspecified
                        );

                        var createdLocal = TimeZoneInfo.ConvertTimeFromUtc(createdUtc, tz);

                        // The K specifier writes Z when tz is UTC and nothing for most other
                        // zones, because the converted value's Kind is then Unspecified.
                        // CreatedDate and CreatedDateEnglish hold the same invariant-culture text,
                        // and hh:mm tt gives a 12-hour time such as 02:05 PM.
                        return new SafeCareFormsOfProviderOnSiteResponseClass
                        {
                            FormId = x.SAFECareFormID,
                            DocumentId = x.Document.DocumentID,

                            AuthorId = x.Document.Author.UserID,
                            AuthorName = x.Document.Author.LastName + ", " + x.Document.Author.FirstName,

                            PatientId = x.Document.Patient.PatientID,
                            PatientName = x.Document.Patient.LastName + ", " + x.Document.Patient.FirstName,

                            CreatedDateIso = createdLocal.ToString("yyyy-MM-ddTHH:mm:ssK", CultureInfo.InvariantCulture),

                            CreatedDate = createdLocal.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                            CreatedDateEnglish = createdLocal.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture),
                            CreatedTimeEnglish = createdLocal.ToString("hh:mm tt", CultureInfo.InvariantCulture),

                            FacilityTimeZoneId = tz.Id,
                            FacilityTimeZoneDisplayName = tz.DisplayName
                        };
                    })
                    .ToList();
            }
 

            return responseList;
        } 

        /// <summary>
        /// Parses a month-first date with one- or two-digit month and day and a four-digit year,
        /// after trimming surrounding spaces. Null, blank or any other layout returns false with
        /// date left at MinValue; a parsed result has no time part and Unspecified kind.
        /// </summary>
        private bool TryParseDateOnly(string dateString, out DateTime date)
        {
            date = DateTime.MinValue;

            if (string.IsNullOrWhiteSpace(dateString))
                return false;

            string[] allowedFormats = new[]
            {
                "MM/dd/yyyy",
                "M/d/yyyy",
                "MM/d/yyyy",
                "M/dd/yyyy"
            };

            return DateTime.TryParseExact(
                dateString.Trim(),
                allowedFormats,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out date
            );
        }



        /// <summary>
        /// Maps an IANA zone name to a TimeZoneInfo through IanaWindowsTimeZoneMap; a blank name or
        /// any exception from the lookup yields UTC.
        /// </summary>
        private TimeZoneInfo GetTimeZoneInfoFromRequest(string iana)
        {
            if (!string.IsNullOrWhiteSpace(iana))
            {
                try
                {
                    return IanaWindowsTimeZoneMap.FindTimeZoneInfo(iana);
                }
                catch
                {
                    // NOP -- fall through to UTC
                }
            }

            return TimeZoneInfo.Utc;
        }

        /// <summary>
        /// Overwrites a referral's created and updated timestamps with a user-entered value and
        /// records the old and new values in the audit log. An unauthenticated session, an unknown
        /// referral, a referral without patient or site, or no access to that site returns false; a
        /// non-positive ID, an unsupported format or text that does not match throws
        /// ArgumentException.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ChangeDate_Referral(int id, string dateTime, string dateFormat)
        {
            if (!UserIsAuthenticated())
                return false;

            if (!(id > 0))
                throw new ArgumentException("Invalid referral ID.");

            if (dateFormat != "MM/dd/yyyy" && dateFormat != "dd/MM/yyyy")
                throw new ArgumentException("Invalid date format.");

            // The accepted text is the chosen date layout, one space, then a two-digit 24-hour
            // time such as 14:30. No time zone conversion follows, so the value is stored as
            // entered.
            var fullFormat = dateFormat + " HH:mm";

            if (!DateTime.TryParseExact(
                    dateTime,
                    fullFormat,
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None,
                    out var parsedDate))
            {
                throw new ArgumentException("Invalid date and time.");
            }

            using (var DC = new UnitOfWorkScope())
            {
                var referral = DC.DbContext.Referrals.FirstOrDefault(x => x.ReferralID == id);

                if (referral == null)
                    return false;

                var user = DC.DbContext.Users.FirstOrDefault(x => x.UserID == CurrentUser.UserID);
                if (user == null || referral.Patient == null || referral.Patient.Site == null)
                    return false;

                if (!_Bus.UserHasAccessToSite(user, referral.Patient.Site, false))
                    return false;

                // Captured before the overwrite so the audit's fromDateTime keeps the previous
                // value.
                var fromDateTime = referral.CreatedDt;

                referral.CreatedDt = referral.UpdatedDt = parsedDate;

                // The audit entry is written only after the change is saved; if SaveChanges
                // throws, no audit is recorded.
                DC.DbContext.SaveChanges();



                var p = new AuditParams();

                //audit...
                p.Action = "ChangeDate_Referral";
                p.CUID = CurrentUser.UserID;
                p.CUUsername = CurrentUser.UserName;
                p.ObjectType = "Referral";
                p.ObjectID = id;

                p.PatientID = referral.Patient.PatientID;
                p.PatientVisibleID = referral.Patient.VisibleID;
                p.ReferralID = referral.ReferralID;
                p.ReferralVisibleID = referral.SecondaryID;
                p.SiteID = referral.Patient.Site.SiteID;
                p.SiteName = referral.Patient.Site.Name;
                p.Source = "Review";
                // ObjectAddtnl carries the before and after timestamps serialized as JSON.
                p.ObjectAddtnl = Newtonsoft.Json.JsonConvert.SerializeObject(new ChangeDateAuditParamsAdditional
                    {
                        fromDateTime = fromDateTime,
                        toDateTime = parsedDate
                    }
                );
                Bus.AuditEntry(p);
            
            }

            return true;
    }

        /// <summary>
        /// Starts a peer review for a document: checks session, permission, site access and
        /// document type, reports an already open review, validates the chosen assignees and
        /// images, then in one transaction creates the review with its snapshot, assignments, image
        /// copies, a Created activity and the starter's view state. Validation problems come back
        /// as unsuccessful responses rather than exceptions, and a request that loses the race on
        /// the one-active-review key gets the winning review back.
        /// </summary>
        [WebMethod(EnableSession = true)]
 public SavePeerReviewSnapshotResponseClass SavePeerReviewSnapshot(
SavePeerReviewSnapshotRequestClass request)
    {
        if (!UserIsAuthenticated())
            return PeerReviewStartFailure("Your session has expired. Please sign in again.");

        if (request == null || request.DocumentId <= 0)
            return PeerReviewStartFailure("A valid document is required.");

        if (string.IsNullOrWhiteSpace(request.SnapshotHTML))
            return PeerReviewStartFailure("The peer review snapshot is empty.");

        // createAttempted is set just before Commit and createCommitted just after, so the catch
        // can tell a failure before Commit from one whose commit outcome is unknown or that came
        // after the commit.
        var createCommitted = false;
        var createAttempted = false;
        SavePeerReviewSnapshotResponseClass createResponse = null;
        // Copied out of the transaction block so the notifications after it can use the new IDs.
        var notificationPeerReviewId = 0;
        long notificationActivityId = 0L;
        var notificationSenderUserId = 0;
        // Filled by CopyPeerReviewImageFiles as each file lands, so cleanup deletes only files
        // this request created.
        var createdImageFilePaths = new List<string>();

        try
        {
            using (var DC = new UnitOfWorkScope(
                UnitOfWorkScope.UnitOfWorkScopeOption.RequiresNew))
            {
                var dbContext = DC.DbContext;
                var objectContextAdapter = dbContext as IObjectContextAdapter;

                if (objectContextAdapter == null)
                    throw new InvalidOperationException(
                        "Peer Review saving requires an Entity Framework DbContext.");

                // The transaction is begun on the context's own connection, opened explicitly
                // first, so both SaveChanges calls below run inside it.
                var connection = objectContextAdapter.ObjectContext.Connection;

                if (connection.State != ConnectionState.Open)
                    connection.Open();

                using (var transaction = connection.BeginTransaction(
                    IsolationLevel.ReadCommitted))
                {
                    // Every early return below comes before the first SaveChanges, so nothing has
                    // been written; the transaction is disposed without Commit and the
                    // notifications further down are skipped.
                    try
                    {
                        var currentUser =
                            PeerReviewAssignmentSelectionService.GetCurrentUser(DC);

                        if (!UserCanStartPeerReview(currentUser))
                            return PeerReviewStartFailure(
                                "You do not have permission to start a peer review.");

                        var document = dbContext.Documents
                            .SingleOrDefault(x =>
                                x.DocumentID == request.DocumentId);

                        if (document == null ||
                            document.Patient == null ||
                            document.Patient.Site == null ||
                            !UserCanAccessPeerReviewStartSite(
                                currentUser,
                                document.Patient.Site.SiteID))
                        {
                            return PeerReviewStartFailure(
                                "The document could not be found or you do not have access to its site.");
                        }

                        // Only documents whose type GUID matches this value, compared
                        // case-insensitively, can be reviewed.
                        if (document.DocumentType == null ||
                            !string.Equals(
                                document.DocumentType.GUID,
                                "d417f045-2242-489a-b369-b74da227f03d",
                                StringComparison.OrdinalIgnoreCase))
                        {
                            return PeerReviewStartFailure(
                                "This document type does not support Peer Review.");
                        }

                        // SingleOrDefault throws if more than one active review exists for the
                        // document; that exception rolls back and ends in the generic failure
                        // message.
                        var existingPeerReview = dbContext.PeerReviews
                            .SingleOrDefault(x =>
                                x.DocumentID == request.DocumentId &&
                                x.IsActive == true);

                        // An already open review is reported as success with AlreadyExists set,
                        // but only to users who can access that review's site.
                        if (existingPeerReview != null)
                        {
                            if (!UserCanAccessPeerReviewStartSite(
                                currentUser,
                                existingPeerReview.SiteID))
                            {
                                return PeerReviewStartFailure(
                                    "You do not have access to the existing peer review.");
                            }

                            return PeerReviewAlreadyOpen(existingPeerReview);
                        }

                        PeerReviewAssignmentSelection selection;

                        // The selection services report bad input with ArgumentException, whose
                        // message is returned as is, and lost eligibility or access with
                        // UnauthorizedAccessException, which gets a fixed message.
                        try
                        {
                            selection = PeerReviewAssignmentSelectionService.ValidateSelection(
                                DC,
                                currentUser,
                                request.AssignedUserIDs,
                                request.AssignedSiteIDs);
                        }
                        catch (ArgumentException ex)
                        {
                            return PeerReviewStartFailure(ex.Message);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            return PeerReviewStartFailure(
                                "Your account is no longer eligible. Sign in again and reopen the assignment picker.");
                        }

                        PeerReviewImageSelection imageSelection;

                        try
                        {
                            imageSelection = PeerReviewImageSelectionService
                                .ValidateSelection(
                                    DC,
                                    currentUser,
                                    request.DocumentId,
                                    request.ImageDocumentIDs);
                        }
                        catch (ArgumentException ex)
                        {
                            return PeerReviewStartFailure(ex.Message);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            return PeerReviewStartFailure(
                                "You no longer have access to one or more selected images. Reopen the image picker and select again.");
                        }

                        // The latest review of any status sets the round: with no earlier review
                        // this is round 1, otherwise a latest round of 2 gives round 3, linked
                        // back to it through PreviousPeerReviewID.
                        var latestPeerReview = dbContext.PeerReviews
                            .Where(x => x.DocumentID == request.DocumentId)
                            .OrderByDescending(x => x.ReviewRound)
                            .FirstOrDefault();

                        var now = DateTime.UtcNow;

                        // The review starts Open, active, not ready and at Version 1; the snapshot
                        // row is created with it and saved as part of the same graph.
                        var peerReview = new PeerReview
                        {
                            DocumentID = document.DocumentID,
                            DocumentTypeId =
                                document.DocumentType.DocumentTypeID,
                            SiteID = document.Patient.Site.SiteID,

                            ReviewRound =
                                latestPeerReview == null
                                    ? 1
                                    : latestPeerReview.ReviewRound + 1,

                            PreviousPeerReviewID =
                                latestPeerReview == null
                                    ? null
                                    : (int?)latestPeerReview.PeerReviewID,

                            StatusID = PeerReviewStatuses.Open,
                            IsActive = true,
                            IsReady = false,

                            StartedByUserID = currentUser.UserID,
                            StartedDateTime = now,
                            LastActivityDateTime = now,

                            Version = 1,

                            Snapshot = new PeerReviewSnapshot
                            {
                                SnapshotHTML = request.SnapshotHTML
                            }
                        };

                        // Site and user recipients share one assignment list, told apart by
                        // RecipientType, all stamped with the same assigner and time.
                        foreach (var siteId in selection.SiteIDs)
                        {
                            peerReview.Assignments.Add(new PeerReviewAssignment
                            {
                                PeerReview = peerReview,
                                RecipientType = PeerReviewAssignmentRecipientTypes.Site,
                                RecipientID = siteId,
                                IsActive = true,
                                AssignedByUserID = currentUser.UserID,
                                AssignedDateTime = now
                            });
                        }

                        foreach (var userId in selection.UserIDs)
                        {
                            peerReview.Assignments.Add(new PeerReviewAssignment
                            {
                                PeerReview = peerReview,
                                RecipientType = PeerReviewAssignmentRecipientTypes.User,
                                RecipientID = userId,
                                IsActive = true,
                                AssignedByUserID = currentUser.UserID,
                                AssignedDateTime = now
                            });
                        }

                        // Builds hidden Document copies attached to the review and records source
                        // and target paths; no file is touched until the rows are saved.
                        var pendingImageCopies = PreparePeerReviewImageCopies(
                            DC, currentUser, peerReview,
                            imageSelection.ImageDocumentIDs, now);

                        var activity = new PeerReviewActivity
                        {
                            ActivityTypeID = PeerReviewActivityTypes.Created,
                            PerformedByUserID = currentUser.UserID,
                            ActivityDateTime = now
                        };

                        peerReview.Activities.Add(activity);

                        // Adding the review adds its whole graph; this first save generates the
                        // IDs that the image URLs, LastActivityID and the user state need.
                        dbContext.Add(peerReview);
                        dbContext.SaveChanges();

                        // Files are copied inside the open transaction, after the rows exist; a
                        // copy failure rolls the rows back and the catch deletes the files already
                        // copied.
                        CopyPeerReviewImageFiles(pendingImageCopies, createdImageFilePaths);

                        // The image sections need each copy's DocumentID, so the HTML is rewritten
                        // only now and stored by the second SaveChanges.
                        peerReview.Snapshot.SnapshotHTML = AppendPeerReviewImageSections(
                            peerReview.Snapshot.SnapshotHTML, pendingImageCopies);

                        // The activity's ID exists only after the first save, so this link cannot
                        // be set when the graph is built.
                        peerReview.LastActivityID = activity.PeerReviewActivityID;

                        notificationPeerReviewId = peerReview.PeerReviewID;
                        notificationActivityId = activity.PeerReviewActivityID;
                        notificationSenderUserId = currentUser.UserID;

                        // Marks the starter as having viewed the review up to its Created
                        // activity.
                        var currentUserState = new PeerReviewUserState
                        {
                            PeerReviewID = peerReview.PeerReviewID,
                            UserID = currentUser.UserID,
                            LastViewedActivityID =
                                activity.PeerReviewActivityID,
                            LastViewedDateTime = now
                        };

                        dbContext.Add(currentUserState);
                        dbContext.SaveChanges();

                        // Built before Commit, but returned only if the commit succeeds or the
                        // later failure came after it.
                        createResponse = new SavePeerReviewSnapshotResponseClass
                        {
                            Success = true,
                            WasCreated = true,
                            AlreadyExists = false,
                            PeerReviewID = peerReview.PeerReviewID,
                            Message = pendingImageCopies.Count == 0
                                ? "The peer review and its assignments have been saved."
                                : "The peer review, its assignments, and its image attachments have been saved."
                        };

                        createAttempted = true;
                        transaction.Commit();
                        createCommitted = true;
                    }
                    catch
                    {
                        // A rollback failure is logged rather than thrown, so the original
                        // exception is the one rethrown to the outer catch.
                        try { transaction.Rollback(); }
                        catch (Exception rollbackEx)
                        {
                            LogPeerReviewStartError("Peer Review transaction rollback failed.",
                                rollbackEx);
                        }

                        throw;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // If Commit succeeded and a later dispose threw, createCommitted is true, the block
            // below is skipped, and the request goes on to notify and return the success response.
            LogPeerReviewStartError("Peer Review creation failed or cleanup failed.", ex);

            if (!createCommitted)
            {
                // Copied files are deleted only when Commit was never reached; once it was, the
                // rows may exist and the files are kept.
                if (!createAttempted)
                    DeleteCopiedPeerReviewImageFiles(createdImageFilePaths);

                // A duplicate-key failure means another request created the active review first,
                // and that review is returned as already open; if it cannot be found, the generic
                // failure follows.
                if (IsDuplicatePeerReviewException(ex))
                {
                    var existingResponse =
                        FindExistingPeerReviewAfterCreateConflict(request.DocumentId);

                    if (existingResponse != null)
                        return existingResponse;
                }

                return PeerReviewStartFailure(
                    "The save could not be confirmed. Check the Communication Center before trying again.");
            }
        }

        // Notification failures are logged and never change the saved result.
        try
        {
            PeerReviewSignalRNotifier.NotifyActivityChanged();
        }
        catch (Exception notificationEx)
        {
            LogPeerReviewStartError(
                "Peer Review was saved, but its SignalR notification failed.",
                notificationEx);
        }

        try
        {
            // Uses the IDs captured inside the transaction; the activity ID identifies the Created
            // event.
            PeerReviewEmailNotifier.QueueNewReview(
                notificationPeerReviewId,
                notificationActivityId,
                notificationSenderUserId);
        }
        catch (Exception emailEx)
        {
            LogPeerReviewStartError(
                "Peer Review was saved, but its email notification could not be queued.",
                emailEx);
        }

        return createResponse;
    }



        #region peer review start helpers (used by SavePeerReviewSnapshot)
        // Document type of the image copies a peer review carries; documenthandler.ashx serves them
        // (prdocid) from <documents>/PeerReviewImages.
        private const string PeerReviewImageDocumentTypeGuid = "9fb0e638-399e-44f1-a91f-4ab496f5b5b8";

        /// <summary>
        /// Pairs one hidden copy Document with the file to copy from and the file to create for it.
        /// </summary>
        private sealed class PeerReviewImageCopy
        {
            public string SourcePath;
            public string TargetPath;
            public Document Copy;
        }

        /// <summary>
        /// Unsuccessful responses carry only a message; PeerReviewID keeps its default.
        /// </summary>
        private static SavePeerReviewSnapshotResponseClass PeerReviewStartFailure(string message)
        {
            return new SavePeerReviewSnapshotResponseClass { Success = false, WasCreated = false, AlreadyExists = false, Message = message };
        }

        /// <summary>
        /// Reports success without creation and points the caller at the existing review.
        /// </summary>
        private static SavePeerReviewSnapshotResponseClass PeerReviewAlreadyOpen(PeerReview existing)
        {
            return new SavePeerReviewSnapshotResponseClass
            {
                Success = true,
                WasCreated = false,
                AlreadyExists = true,
                PeerReviewID = existing.PeerReviewID,
                Message = "A peer review is already open for this document."
            };
        }

        private static bool UserCanStartPeerReview(User user)
        {
            return PeerReviewAssignmentSelectionService.IsEligibleUser(user);
        }

        /// <summary>
        /// True only when the site is in the user's accessible site list from Bus.
        /// </summary>
        private bool UserCanAccessPeerReviewStartSite(User user, int siteID)
        {
            return Bus.GetUserAccessibleSites(user).Any(x => x.SiteID == siteID);
        }

        // Adds a hidden copy Document of each selected image to the review; the files are copied
        // by CopyPeerReviewImageFiles once the rows are saved.
        private List<PeerReviewImageCopy> PreparePeerReviewImageCopies(UnitOfWorkScope DC, User currentUser, PeerReview peerReview, int[] imageDocumentIDs, DateTime now)
        {
            var copies = new List<PeerReviewImageCopy>();
            var imageType = DC.DbContext.DocumentTypes.FirstOrDefault(x => x.GUID == PeerReviewImageDocumentTypeGuid);
            var order = 0;
            // A null ID array yields no copies. Each copy gets a new 32-hex-digit GUID name plus
            // the source's extension, so a source "scan.pdf" gives "<guid>.pdf", and DisplayOrder
            // counts 1, 2, 3 in selection order. Single throws if an ID has no document, which
            // aborts the whole start.
            foreach (var id in imageDocumentIDs ?? new int[0])
            {
                var source = DC.DbContext.Documents.Single(x => x.DocumentID == id);
                var copy = new Document
                {
                    FileName = Guid.NewGuid().ToString("N") + System.IO.Path.GetExtension(source.FileName),
                    Description = source.Description,
                    CreatedDt = now,
                    UpdatedDt = now,
                    Author = currentUser,
                    Patient = source.Patient,
                    Referral = source.Referral,
                    DocumentType = imageType,
                    LaunchingUserID = currentUser.UserID,
                    ShouldHide = true
                };
                peerReview.AttachedDocuments.Add(new PeerReviewDocument
                {
                    PeerReview = peerReview,
                    Document = copy,
                    SourceDocumentID = source.DocumentID,
                    DisplayOrder = ++order,
                    AddedByUserID = currentUser.UserID,
                    AddedDateTime = now
                });
                // The source is the original version of the document's file; the target lies under
                // PeerReviewImages in the documents folder, named after the copy.
                copies.Add(new PeerReviewImageCopy
                {
                    SourcePath = Bus.GetDocumentPathName(source, DocumentVersionOptions.Original),
                    TargetPath = System.IO.Path.Combine(Bus.GetDocumentPath(), "PeerReviewImages", copy.FileName),
                    Copy = copy
                });
            }
            return copies;
        }

        /// <summary>
        /// Creates the target folder as needed and copies each file without overwrite, so an
        /// existing target throws; each path is recorded right after its copy, so a failure part
        /// way leaves a complete list of files to remove.
        /// </summary>
        private static void CopyPeerReviewImageFiles(List<PeerReviewImageCopy> copies, List<string> createdFilePaths)
        {
            foreach (var copy in copies)
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(copy.TargetPath));
                System.IO.File.Copy(copy.SourcePath, copy.TargetPath);
                createdFilePaths.Add(copy.TargetPath);
            }
        }

        /// <summary>
        /// Appends one block per copy in list order: the copy's description, HTML-encoded, as a
        /// heading, then an image served by documenthandler.ashx by the copy's DocumentID. An empty
        /// list returns the HTML unchanged.
        /// </summary>
        private static string AppendPeerReviewImageSections(string snapshotHTML, List<PeerReviewImageCopy> copies)
        {
            var html = new System.Text.StringBuilder(snapshotHTML);
            foreach (var copy in copies)
            {
                html.Append("<div class=\"peer-review-image\"><h3>" + System.Web.HttpUtility.HtmlEncode(copy.Copy.Description) + "</h3>");
                html.Append("<img src=\"" + ResolveUrl("~/documenthandler.ashx?prdocid=" + copy.Copy.DocumentID) + "\" alt=\"\" /></div>");
            }
            return html.ToString();
        }

        /// <summary>
        /// Each deletion is tried on its own; a failure is logged and the remaining paths are still
        /// processed.
        /// </summary>
        private static void DeleteCopiedPeerReviewImageFiles(List<string> filePaths)
        {
            foreach (var path in filePaths)
            {
                try { System.IO.File.Delete(path); }
                catch (Exception ex) { LogPeerReviewStartError("Could not delete a copied Peer Review image.", ex); }
            }
        }

        // A second request for the same document lost the race on the one-active-review key
        // (MySQL error 1062, duplicate entry).
        private static bool IsDuplicatePeerReviewException(Exception ex)
        {
            // Walks the inner-exception chain because the provider's exception may arrive wrapped
            // in Entity Framework's update exceptions.
            for (var e = ex; e != null; e = e.InnerException)
            {
                var mysql = e as MySql.Data.MySqlClient.MySqlException;
                if (mysql != null && mysql.Number == 1062)
                    return true;
            }
            return false;
        }

        private static SavePeerReviewSnapshotResponseClass FindExistingPeerReviewAfterCreateConflict(int documentID)
        {
            // A fresh scope reads outside the rolled-back work and sees the row committed by the
            // other request; null sends the caller on to its generic failure.
            using (var scope = new UnitOfWorkScope(UnitOfWorkScope.UnitOfWorkScopeOption.RequiresNew))
            {
                var existing = scope.DbContext.PeerReviews.FirstOrDefault(x => x.DocumentID == documentID && x.IsActive == true);
                return existing == null ? null : PeerReviewAlreadyOpen(existing);
            }
        }

        /// <summary>
        /// Every start error goes to the shared SecondOpinionBus log at error level.
        /// </summary>
        private static void LogPeerReviewStartError(string message, Exception ex)
        {
            SecondOpinionBus.Instance.Log.Error(message, ex);
        }
        #endregion

}
}
