/*
 * Builds and checks the list of images that a Peer Review started from a given source document may
 * attach. Every public entry point first runs GetAuthorizedSourceDocument, which checks the user's
 * rights, the source document's type and the user's access to the patient before any catalog query
 * runs. LoadCatalog collects the patient's other visible documents within the source's referral
 * scope, newest first. It keeps only image files that exist on disk and stops at a fixed cap.
 * ValidateSelection rebuilds that catalog and accepts a submitted ID list only if every ID is
 * still in it, so the client's copy of the list is never the authority.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;

using SecondOpinion.forms;

namespace SecondOpinion.CommCenter
{
    public static class PeerReviewImageSelectionService
    {
        /// <summary>
        /// Sent to the client in each catalog and enforced again in ValidateSelection.
        /// </summary>
        private const int MaximumSelectedImages = 100;
        /// <summary>
        /// Exceeding this count makes LoadCatalog throw rather than return a shortened list.
        /// </summary>
        private const int MaximumCatalogImages = 500;
        private const string PeerReviewSourceDocumentTypeGuid = "d417f045-2242-489a-b369-b74da227f03d";

        /// <summary>
        /// Case-insensitive, so "photo.JPG" matches ".jpg".
        /// </summary>
        private static readonly HashSet<string> AllowedExtensions = new HashSet<string>(
            new[] { ".jpg", ".jpeg", ".png", ".gif", ".webp", ".bmp" },
            StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Runs only the authorization checks and discards the document; any failure surfaces as
        /// the exception thrown there.
        /// </summary>
        public static void ValidatePickerAccess(UnitOfWorkScope unitOfWork, User currentUser, int sourceDocumentID)
        {
            GetAuthorizedSourceDocument(unitOfWork, currentUser, sourceDocumentID);
        }

        public static PeerReviewImageCatalog LoadCatalog(UnitOfWorkScope unitOfWork, User currentUser, int sourceDocumentID)
        {
            if (unitOfWork == null) throw new ArgumentNullException("unitOfWork");
            Document source = GetAuthorizedSourceDocument(unitOfWork, currentUser, sourceDocumentID);
            int patientID = source.Patient.PatientID;
            // Null when the source has no referral, which selects the stricter scope below.
            int? sourceReferralID = source.Referral != null ? source.Referral.ReferralID : (int?)null;

            var query = unitOfWork.DbContext.Documents
                .Where(document => document.DocumentID != sourceDocumentID
                    && document.Patient != null
                    && document.Patient.PatientID == patientID
                    && !document.isDraft
                    && !document.ShouldHide
                    && !document.IsExternalLink);

            // Example: source on referral 7 keeps documents on referral 7 or on no referral and
            // drops those on referral 8; a source with no referral keeps only documents without
            // one.
            if (sourceReferralID.HasValue)
            {
                int requiredReferralID = sourceReferralID.Value;
                query = query.Where(document => document.Referral == null || document.Referral.ReferralID == requiredReferralID);
            }
            else
            {
                query = query.Where(document => document.Referral == null);
            }

            // Materialized here because IsUsableImage checks the file system and cannot run in the
            // database query; ties on CreatedDt are broken by the higher DocumentID.
            List<Document> orderedCatalog = query
                .OrderByDescending(document => document.CreatedDt)
                .ThenByDescending(document => document.DocumentID)
                .ToList();

            // Taking one past the cap lets an overflow be detected: 501 usable images trigger the
            // throw below, exactly 500 do not. Because Where and Take are lazy, file checks stop
            // once 501 usable images are found.
            var images = orderedCatalog
                .Where(IsUsableImage)
                .Take(MaximumCatalogImages + 1)
                .Select(document => new PeerReviewImageItem
                {
                    DocumentID = document.DocumentID,
                    Description = GetImageDescription(document),
                    CreatedUtcMilliseconds = ToUtcMilliseconds(document.CreatedDt)
                })
                .ToList();

            if (images.Count > MaximumCatalogImages)
            {
                throw new InvalidOperationException("This case contains too many images to display safely. Narrow the available images before starting Peer Review.");
            }

            return new PeerReviewImageCatalog
            {
                SourceDocumentID = sourceDocumentID,
                MaximumSelectedImages = MaximumSelectedImages,
                Images = images
            };
        }

        /// <summary>
        /// A null list is treated as empty, which passes the checks but still goes through
        /// LoadCatalog and so through authorization.
        /// </summary>
        public static PeerReviewImageSelection ValidateSelection(UnitOfWorkScope unitOfWork, User currentUser, int sourceDocumentID, int[] documentIDs)
        {
            int[] requestedIDs = documentIDs ?? new int[0];
            if (requestedIDs.Length > MaximumSelectedImages || requestedIDs.Any(id => id <= 0))
            {
                throw new ArgumentException("The image selection is invalid or contains too many images.");
            }
            // Example: {5, 5} has one distinct value against a length of two, so it is rejected.
            if (requestedIDs.Distinct().Count() != requestedIDs.Length)
            {
                throw new ArgumentException("The image selection contains a duplicate image.");
            }

            // Rebuilding the catalog means an image hidden, drafted or removed from disk since the
            // picker opened is rejected here.
            PeerReviewImageCatalog catalog = LoadCatalog(unitOfWork, currentUser, sourceDocumentID);
            var eligibleIDs = new HashSet<int>(catalog.Images.Select(image => image.DocumentID));
            if (requestedIDs.Any(id => !eligibleIDs.Contains(id)))
            {
                throw new ArgumentException("One or more selected images are no longer available. Reopen the picker and select again.");
            }

            return new PeerReviewImageSelection
            {
                ImageDocumentIDs = requestedIDs.ToArray()
            };
        }

        /// <summary>
        /// The role check runs before the database read, so an ineligible user never triggers the
        /// query.
        /// </summary>
        private static Document GetAuthorizedSourceDocument(UnitOfWorkScope unitOfWork, User currentUser, int sourceDocumentID)
        {
            if (unitOfWork == null) throw new ArgumentNullException("unitOfWork");
            if (sourceDocumentID <= 0) throw new ArgumentException("A valid source document is required.");
            if (!CanStartPeerReview(currentUser)) throw new System.UnauthorizedAccessException();

            Document source = unitOfWork.DbContext.Documents
                .Include("Patient").Include("Referral").Include("DocumentType")
                .SingleOrDefault(document => document.DocumentID == sourceDocumentID);
            // A missing document, patient or document type all produce the same "not found" error.
            if (source == null || source.Patient == null || source.DocumentType == null)
            {
                throw new ArgumentException("The source document could not be found.");
            }

            if (!string.Equals(source.DocumentType.GUID, PeerReviewSourceDocumentTypeGuid, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("This document type does not support Peer Review.");
            }
            if (!SecondOpinionBus.Instance.UserHasAccessToPatient(currentUser, source.Patient))
            {
                throw new System.UnauthorizedAccessException();
            }
            return source;
        }

        /// <summary>
        /// Both conditions must hold. Because &amp;&amp; short-circuits, the role and QA flag are
        /// read only after IsEligibleUser returns true. Roles are compared by exact string
        /// equality.
        /// </summary>
        private static bool CanStartPeerReview(User user)
        {
            return PeerReviewAssignmentSelectionService.IsEligibleUser(user)
                && (user.QAAttr || user.Roles == "serviceadmin" || user.Roles == "supersiteadmin");
        }

        /// <summary>
        /// Cheap checks run first and the disk lookup last. Any exception while resolving or
        /// checking the path counts as "not usable", so one bad document does not fail the whole
        /// catalog.
        /// </summary>
        private static bool IsUsableImage(Document document)
        {
            if (document == null || document.DocumentID <= 0 || string.IsNullOrWhiteSpace(document.FileName))
            {
                return false;
            }

            string extension = Path.GetExtension(document.FileName);
            // Path.GetExtension returns an empty string for a name without an extension, which is
            // not in the set.
            if (!AllowedExtensions.Contains(extension ?? string.Empty)) return false;

            try
            {
                string path = SecondOpinionBus.Instance.GetDocumentPathName(document, DocumentVersionOptions.Current);
                return !string.IsNullOrWhiteSpace(path) && File.Exists(path);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Example: a blank or whitespace-only description on document 42 becomes "Image 42".
        /// </summary>
        private static string GetImageDescription(Document document)
        {
            string value = (document.Description ?? string.Empty).Trim();
            return string.IsNullOrEmpty(value) ? "Image " + document.DocumentID : value;
        }

        /// <summary>
        /// DateTime.MinValue maps to 0. A non-UTC value is relabelled as UTC without being
        /// converted, so its clock reading is taken as UTC: 1970-01-01 00:00:01 gives 1000.
        /// </summary>
        private static long ToUtcMilliseconds(DateTime value)
        {
            if (value == DateTime.MinValue) return 0;
            var universal = value.Kind == DateTimeKind.Utc ? value : DateTime.SpecifyKind(value, DateTimeKind.Utc);
            var epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return Convert.ToInt64((universal - epoch).TotalMilliseconds);
        }
    }

    /// <summary>
    /// Result of LoadCatalog, carrying the selection cap to the client along with the images.
    /// </summary>
    public sealed class PeerReviewImageCatalog
    {
        public int SourceDocumentID { get; set; }
        public int MaximumSelectedImages { get; set; }
        public List<PeerReviewImageItem> Images { get; set; }
    }
}
