/*
 * Defines the data contracts of the utility web service: request classes that carry client input,
 * and response classes that derive from WebServiceResponse so that one object carries HasError, an
 * Errors array and the payload. ObjectInfo turns each kind of stored entity into one tree node. A
 * shared private constructor sets the common fields and the -1 markers, and then each public
 * constructor fills only the fields its kind has. JstreeSiteData is the node shape of the jstree
 * views, with extra site settings fields. The same partial class also holds private helpers shared
 * by the service methods: role checks against the current user, list sorting, path trimming,
 * specialty filtering, upload lookup, and preview building inside their own unit-of-work scopes.
 * Two more namespaces add a string-cleaning extension and a media file record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace SecondOpinion.ws
{
    // Request/response classes of the utility web service that its methods use but no piece declared,
    // written from their callers (members only as used); where a client copy exists (012 MiviVan.cs,
    // 006 MiviVan) its shape is kept.
    public partial class utility
    {
        /// <summary>
        /// One error entry. Source and Message are plain strings, with no format imposed here.
        /// </summary>
        public class WebServiceError
        {
            public string Source { get; set; }
            public string Message { get; set; }
        }

        /// <summary>
        /// Base of most response classes here. A derived response returns its payload fields next
        /// to HasError and Errors, so both the outcome and the data travel in one object.
        /// </summary>
        public class WebServiceResponse
        {
            public bool HasError { get; set; }
            public WebServiceError[] Errors { get; set; }
        }

        public class RequestBase
        {
        }

        /// <summary>
        /// Lock state as strings: the locking user's ID and the lock time are text, not numbers or
        /// DateTime values.
        /// </summary>
        public class ToggleLockReturn
        {
            public bool IsLocked { get; set; }
            public string LockedByUsername { get; set; }
            public string LockedByUserID { get; set; }
            public string LockedDateTime { get; set; }
        }

        #region object tree

        /// <summary>
        /// The date bounds are strings, so the service method that reads them decides their format.
        /// The specialty IDs are ints and default to 0 when a request omits them.
        /// </summary>
        public class ObjectFilter
        {
            public string ContainsText { get; set; }
            public string DateRangeStart { get; set; }
            public string DateRangeEnd { get; set; }
            public int SpecialtyFilterID { get; set; }
            public int SubSpecialtyFilterID { get; set; }
        }

        /// <summary>
        /// The parent is addressed by an ID plus a type string, the same pairing ObjectInfo keeps
        /// in ObjectID and ObjectIDType. Every flag is false unless the request sets it.
        /// </summary>
        public class GetObjectContentsRequest
        {
            public int ParentObjectID { get; set; }
            public string ParentObjectIDType { get; set; }
            public ObjectFilter Filter { get; set; }
            public string CurrentViewMode { get; set; }
            public bool IncludeAll { get; set; }
            public bool SkipLoadingContent { get; set; }
            public bool isShare { get; set; }
            public int shareID { get; set; }
            public bool OmitDrafts { get; set; }
            public bool OmitNonDrafts { get; set; }
            public bool ViewingPublicPrivateStatus { get; set; }
            public bool ShowDisabled { get; set; }
        }

        public class ObjectPathInfo
        {
            public int ObjectID { get; set; }
            public string ObjectIDType { get; set; }
            public string Name { get; set; }
        }

        public class ObjectIDTypeOptions
        {
            public string ObjectIDType { get; set; }
            public string FilterType { get; set; }
        }

        public class ReviewSessionSettingsDTO
        {
            public ObjectIDTypeOptions[] TypeOptions { get; set; }
            public string CurrentObjectIDType { get; set; }
            public int CurrentObjectID { get; set; }
        }

        public class ObjectIDAndTypeInfo
        {
            public int ObjectID { get; set; }
            public string ObjectIDType { get; set; }
        }

        /// <summary>
        /// Wraps a CommunityFile so that the overload chosen in ObjectInfo builds a container node
        /// from it instead of a file node.
        /// </summary>
        public class CommunityFileContainer
        {
            public CommunityFile CommunityFile { get; set; }
        }

        public partial class ObjectInfo
        {
            public int PatientID { get; set; }
            public string URL { get; set; }
            public string Name { get; set; }
            public string Tooltip { get; set; }
            public string ImageUrl { get; set; }
            public string Detail { get; set; }
            public int NumComments { get; set; }
            public string CreatedDate { get; set; }
            public int AuthorID { get; set; }
            public string isPreg { get; set; }
            public string PHAReviewed { get; set; }
            public string DateFormat { get; set; }
            public PublicPrivateViewStatus PublicPrivateViewStatus { get; set; }
            public bool IsRestrictedBySpecialtyMatch { get; set; }
            public bool ShouldHide { get; set; }
            public bool HasTopic { get; set; }
            public bool CurrentUserHasAccessToAnyNewPatientPortalPSites { get; set; }
            public bool PatientUserIsWithinNewPatientPortalPSites { get; set; }
            public bool isImage { get; set; }

            /// <summary>
            /// A public parameterless constructor is needed for XML serialization. It leaves every
            /// field at its default of 0, null or false.
            /// </summary>
            public ObjectInfo()
            {
            }

            // One node of the object tree, filled the way GetObjectContents fills its parent node.
            private ObjectInfo(string type, int id, string name, string tooltip, string url, string imageUrl, DateTime created)
            {
                // Joins type and ID, so a patient with ID 42 gets "Patient_42". The value stays
                // distinct across kinds even when IDs repeat between tables.
                ElementID = type + "_" + id;
                ObjectID = id;
                ObjectIDType = type;
                // -1 marks "no such owner". Each typed constructor overwrites the markers that
                // apply to its entity.
                DocumentID = -1;
                ReferralID = -1;
                PatientID = -1;
                // Only Name passes through TruncateName; Tooltip keeps the full text.
                Name = TruncateName(name);
                Tooltip = tooltip;
                // A null URL stays null instead of being resolved, which leaves user, template,
                // community file, share and container nodes without a page link. ImageUrl is
                // always resolved.
                URL = url == null ? null : ResolveUrl(url);
                ImageUrl = ResolveUrl(imageUrl);
                // Detail stays empty and NumComments stays at -1 unless a typed constructor sets
                // them. Patient nodes set both, while referral and document nodes set only
                // NumComments.
                Detail = String.Empty;
                NumComments = -1;
                // DateTime.ToString() uses the current culture, so the CreatedDate text depends on
                // the server's culture settings.
                CreatedDate = created.ToString();
            }

            public ObjectInfo(Site site)
                : this("Site", site.SiteID, site.Name, "Site: " + site.Name, "~/forms/site-form.aspx?id=" + site.SiteID, "~/images/site-128.png", site.CreatedDt)
            {
                // Only site nodes set SiteID. Every other kind leaves it at its default.
                SiteID = site.SiteID;
            }

            /// <summary>
            /// Links to the patient's own view page when ViewPageName is non-empty, and to
            /// Intake_form.aspx otherwise. ID 7 with ViewPageName "p.aspx" gives
            /// "~/forms/p.aspx?id=7".
            /// </summary>
            public ObjectInfo(Patient patient)
                : this("Patient", patient.PatientID, patient.FirstName + " " + patient.LastName, Resources.gResources.String_Patient + ": " + patient.FirstName + " " + patient.LastName + " (" + patient.VisibleID + ")",
                      !String.IsNullOrEmpty(patient.ViewPageName) ? ("~/forms/" + patient.ViewPageName + "?id=" + patient.PatientID) : ("~/forms/Intake_form.aspx?id=" + patient.PatientID), "~/images/patient-128.png", patient.CreatedDt)
            {
                PatientID = patient.PatientID;
                Detail = patient.VisibleID;
                NumComments = GetPatientNumComments(patient);
                // getDateFormat gets the object's ID and its type name. The referral node passes
                // "Referral" in the same way.
                DateFormat = getDateFormat(patient.PatientID, "Patient");
            }

            /// <summary>
            /// The name is the creation time in "g" format (short date and time). The tooltip
            /// prefix is the summary cut to 20 characters: a 25-character summary keeps its first
            /// 20, a shorter one stays whole, and an empty one gives the referral resource string.
            /// </summary>
            public ObjectInfo(Referral referral)
                : this("Referral", referral.ReferralID, referral.CreatedDt.ToString("g"), (string.IsNullOrEmpty(referral.Summary) ? Resources.gResources.String_Referral : (referral.Summary.Length < 20 ? referral.Summary : referral.Summary.Substring(0, 20))) + ": " + referral.CreatedDt.ToString("g"),
                      "~/forms/referral-form.aspx?id=" + referral.ReferralID, "~/images/review-128.png", referral.CreatedDt)
            {
                ReferralID = referral.ReferralID;
                // referral.Patient must be set or this constructor throws, because there is no -1
                // fallback here as there is for documents.
                PatientID = referral.Patient.PatientID;
                NumComments = GetReferralNumComments(referral);
                DateFormat = getDateFormat(referral.ReferralID, "Referral");
            }

            /// <summary>
            /// Description fills both the name and the tooltip, so only the tooltip keeps the
            /// untruncated text.
            /// </summary>
            public ObjectInfo(Document document)
                : this("Document", document.DocumentID, document.Description, document.Description, GetDocumentUrl(document), GetImageUrl(document), document.CreatedDt)
            {
                DocumentID = document.DocumentID;
                // A document's referral and patient are optional and fall back to -1. A missing
                // author gives 0, the same fallback DeleteInfo uses.
                ReferralID = document.Referral == null ? -1 : document.Referral.ReferralID;
                PatientID = document.Patient == null ? -1 : document.Patient.PatientID;
                AuthorID = document.Author == null ? 0 : document.Author.UserID;
                NumComments = GetDocumentNumComments(document);
                ShouldHide = document.ShouldHide;
                isImage = docIsImage(document);
            }

            /// <summary>
            /// A user node shows the full name, puts UserName in the tooltip and has no page link.
            /// </summary>
            public ObjectInfo(User user)
                : this("User", user.UserID, user.FirstName + " " + user.LastName, user.UserName, null, GetUserImageURL(user), user.CreatedDt)
            {
            }

            public ObjectInfo(Template template)
                : this("Template", template.TemplateID, template.Name, template.Summary, null, GetTemplateImageURL(template), template.CreatedDt)
            {
            }

            public ObjectInfo(CommunityFile file)
                : this("CommunityFile", file.CommunityFileID, file.Description, file.Name, null, "~/images/File-Generic.png", file.CreatedDt)
            {
            }

            public ObjectInfo(Share share)
                : this("Share", share.ShareID, share.Name, "Share: " + share.Name, null, "~/images/share-128.png", share.CreatedDt)
            {
                // Share nodes carry their author's ID. The document node is the only other kind
                // that sets AuthorID.
                AuthorID = share.AuthorId;
            }

            /// <summary>
            /// Uses the wrapped file's ContainerName and the site icon. A wrapper whose
            /// CommunityFile is null throws here.
            /// </summary>
            public ObjectInfo(CommunityFileContainer container)
                : this("CommunityFileContainer", container.CommunityFile.CommunityFileID, container.CommunityFile.ContainerName, "Community Files Container: " + container.CommunityFile.ContainerName, null, "~/images/site-128.png", container.CommunityFile.CreatedDt)
            {
            }
        }

        /// <summary>
        /// Carries the parent node, its children, the path and the settings in one response.
        /// </summary>
        public class GetObjectContentsClassResponse : WebServiceResponse
        {
            public ObjectInfo Parent { get; set; }
            public ObjectInfo[] ContainedObjects { get; set; }
            public ObjectPathInfo[] Path { get; set; }
            public ReviewSessionSettingsDTO Settings { get; set; }
        }

        public class GetObjectInfoClassResponse : WebServiceResponse
        {
            public ObjectInfo Info { get; set; }
        }

        public class SearchForPatientClassResponse : WebServiceResponse
        {
            public ObjectInfo[] Patients { get; set; }
        }

        public class GetReviewSessionSettingsClassResponse : WebServiceResponse
        {
            public ReviewSessionSettingsDTO Settings { get; set; }
        }

        public class GetAssignedReferralCountClassResponse : WebServiceResponse
        {
            public int Count { get; set; }
        }

        public class DocumentTypeInfo
        {
            public int DocumentTypeID { get; set; }
            public string Name { get; set; }
            public string URL { get; set; }
            public string Icon { get; set; }
            public string GUID { get; set; }
        }

        public class GetNewDocumentTypesClassResponse : WebServiceResponse
        {
            public DocumentTypeInfo[] DocumentTypes { get; set; }
        }

        // A node of the jstree trees the pages show (sites, groups, users, patients).
        public class JstreeSiteData
        {
            /// <summary>
            /// The lower-case names data, title, state, attr and children follow the JSON node
            /// shape that jstree reads.
            /// </summary>
            public string data { get; set; }
            public string title { get; set; }
            public string state { get; set; }
            // A JstreeSiteDataAttr or an anonymous object, as the tree builders set it.
            public dynamic attr { get; set; }
            // A name/value dictionary or a string array, as the tree builders set it.
            [XmlIgnore]
            public dynamic metadata { get; set; }
            /// <summary>
            /// Children nest to any depth; null means no children were set.
            /// </summary>
            public JstreeSiteData[] children { get; set; }
            // The MAID site list (GetMAIDSites) also gives a site's settings.
            public JstreeSiteType siteType { get; set; }
            public string ActiveDirectoryDomain { get; set; }
            public string AuthenticationType { get; set; }
            public string ExpirationDateText { get; set; }
            public string LogoFileName { get; set; }
            public string LogoLinkURL { get; set; }
            public string Note { get; set; }
            public bool UseExCAlias { get; set; }
            public JstreeSiteLogo SiteLogo { get; set; }
            public string SmtpFromAddress { get; set; }

            // Site.SiteType as a number; 0, the only value the site stores, named for the XML serializer.
            public enum JstreeSiteType { Site }

            public class JstreeSiteLogo
            {
                public int height { get; set; }
                public int width { get; set; }
            }

            /// <summary>
            /// Used by serializers and by tree builders that set the fields one at a time.
            /// </summary>
            public JstreeSiteData()
            {
            }

            // A site node as GetSitesRecursive builds it; GetAll finds sites by attr.siteID.
            public JstreeSiteData(ISecondOpinionBus bus, Site site)
            {
                // data joins ID and name, for example "12_North". sortList orders by this string
                // with culture comparison, so "12_North" sorts before "3_East" because '1' comes
                // before '3'.
                data = site.SiteID + "_" + site.Name;
                title = site.Name;
                // @class escapes the C# keyword so that the property is named class. Site 12 gets
                // href "#12".
                attr = new { href = "#" + site.SiteID, @class = "title", siteID = site.SiteID, siteName = site.Name };
            }
        }

        // Pairs a document with a consultation (GetAssignedReferralCount).
        public class gp<T1, T2>
        {
            /// <summary>
            /// rd holds the first value and c the second. The class adds no behaviour.
            /// </summary>
            public T1 rd { get; set; }
            public T2 c { get; set; }
        }

        public class GetAllClassRequest
        {
            public int curObjId { get; set; }
            public string curObjIdType { get; set; }
        }

        public class GetUsersClassResponse : WebServiceResponse
        {
            public JstreeSiteData[] Users { get; set; }
        }

        public class SetCommunityFormClassRequest
        {
            public int CommFormID { get; set; }
            public int SiteID { get; set; }
            public string DocumentTypeGUID { get; set; }
            public bool Include { get; set; }
            public bool Propagate { get; set; }
        }

        public class SetCommunityFormClassResponse
        {
            public int CommFormID { get; set; }
            public bool IsSuccess { get; set; }
        }

        #endregion

        #region move, copy, delete

        public class deleteObjSubmitRequest
        {
            public int id { get; set; }
            public string idType { get; set; }
            public bool includeAll { get; set; }
            public int siteId { get; set; }
            public string commFileContainerName { get; set; }
        }

        public class copyObjSubmitRequest
        {
            public int copyingId { get; set; }
            public string copyingIdType { get; set; }
            public int toId { get; set; }
            public string toIdType { get; set; }
        }

        public class PreviewDocumentAuditEntryRequest
        {
            public int ObjectID { get; set; }
        }

        // What canDelete needs to know of a document, referral or patient.
        public class DeleteInfo
        {
            public DateTime CreatedDt { get; set; }
            public int AuthorID { get; set; }

            /// <summary>
            /// Each of the three constructors turns a missing author into AuthorID 0.
            /// </summary>
            public DeleteInfo(Document document)
            {
                CreatedDt = document.CreatedDt;
                AuthorID = document.Author == null ? 0 : document.Author.UserID;
            }

            public DeleteInfo(Referral referral)
            {
                CreatedDt = referral.CreatedDt;
                AuthorID = referral.Author == null ? 0 : referral.Author.UserID;
            }

            public DeleteInfo(Patient patient)
            {
                CreatedDt = patient.CreatedDt;
                AuthorID = patient.Author == null ? 0 : patient.Author.UserID;
            }
        }

        #endregion

        #region sign-in, users, patients

        public class getUserIDbyUsernameClassRequest
        {
            public string username { get; set; }
        }

        public class GetCurrentUserClassResponse : WebServiceResponse
        {
            public int UserID { get; set; }
            public string Username { get; set; }
            public string Role { get; set; }
            public bool ViewOnlyPublicAttr { get; set; }
            public bool ViewAttr { get; set; }
            public bool CreateAttr { get; set; }
            public bool LockAttr { get; set; }
            public bool ModifyAttr { get; set; }
            public bool QAAttr { get; set; }
            public bool isSpecialist { get; set; }
            public bool ViewRefContentAttr { get; set; }
            public int UserPatientID { get; set; }
            public bool CoordAttr { get; set; }
            public bool AllowReferralDateChange { get; set; }
            public string EncdHashPass { get; set; }
        }

        public class getSitesCountInfoClassResponse : WebServiceResponse
        {
            public int CurrentSites { get; set; }
            public int MaxLicensedSites { get; set; }
        }

        public class AndroidAuthClassResponse : WebServiceResponse
        {
            public bool Authenticated { get; set; }
        }

        public class AndroidPatientsInfo
        {
            public AndroidPatientsInfo()
            {
            }

            public AndroidPatientsInfo(Patient patient)
            {
            }
        }

        public class SyncPatientsDownClassResponse : WebServiceResponse
        {
            public AndroidPatientsInfo[] Patients { get; set; }
        }

        public class RemoveUserAccessFromPatientRequstClass
        {
            public int UserId { get; set; }
            public int PatientId { get; set; }
        }

        public class SpecialtyInfo
        {
            public SpecialtyInfo()
            {
            }

            public SpecialtyInfo(Specialty specialty)
            {
                SpecialtyID = specialty.SpecialtyID;
                Name = specialty.Name;
                // A specialty with no parent gets null rather than 0, which is why the property is
                // int?.
                ParentSpecialtyID = specialty.ParentSpecialty == null ? (int?)null : specialty.ParentSpecialty.SpecialtyID;
            }

            public int SpecialtyID { get; set; }
            public string Name { get; set; }
            public int? ParentSpecialtyID { get; set; }
        }

        public class GetSpecialtiesResponse : WebServiceResponse
        {
            public SpecialtyInfo[] Specialties { get; set; }
        }

        public class IsVitalDeviceInUseRequestClass
        {
            public string SerialNumber { get; set; }
            public int PatientID { get; set; }
        }

        public class IsVitalDeviceInUseResponseClass
        {
            public bool isVitalDeviceInUse { get; set; }
            public string Model { get; set; }
            public string SerialNumber { get; set; }
            public string InUseBy { get; set; }
        }

        public class GetPixelSpacingRequestClass
        {
            public int DocumentId { get; set; }
        }

        public class SetPixelSpacingRequestClass
        {
            public int DocumentId { get; set; }
            public double PixelSpacing { get; set; }
        }

        #endregion

        #region compliance forms

        public class ComplianceFormsResponseClass
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Icon { get; set; }
            // BtGetComplianceForms answers with these.
            public string result { get; set; }
            public DataClass[] data { get; set; }

            public class DataClass
            {
                public int DocType { get; set; }
                public string Description { get; set; }
            }
        }

        public class SignComplianceFormRequestClass
        {
            public int ComplianceFormId { get; set; }
            public string NewExpirationDate { get; set; }
        }

        public class GetComplianceFormEncryptedURLRequestClass
        {
            public int UserId { get; set; }
            public int ComplianceFormTypeId { get; set; }
        }

        #endregion

        #region groups and shares

        public class GroupInfo
        {
            public int Id { get; set; }
            public string GroupName { get; set; }
        }

        public class GoupAndSiteInfo
        {
            /// <summary>
            /// Groups and default sites are returned side by side as two separate lists.
            /// </summary>
            public List<GroupInfo> GroupInfo { get; set; }
            public List<DefaultSiteInfo> SiteInfo { get; set; }
        }

        public class GroupsBySitesRequest
        {
            public string csvSites { get; set; }
        }

        public class GetGroupRequest
        {
            public int GroupId { get; set; }
        }

        public class GetGroupResponse
        {
            public List<int> Patient_Ids { get; set; }
            public List<int> User_Ids { get; set; }
            public List<int> PatientsOfSite_Ids { get; set; }
            public List<int> UsersOfSite_Ids { get; set; }
            public int DefaultSite { get; set; }
        }

        public class DeleteGroupRequest
        {
            public int GroupId { get; set; }
        }

        public class CreateShareRequest
        {
            public string Name { get; set; }
            public string Expires { get; set; }
            public bool IsRestricted { get; set; }
            public List<string> UsersByEmail { get; set; }
            public List<string> UserIdsBySelection { get; set; }
            public List<string> Shares { get; set; }
        }

        public class ClaimShareClassResponse
        {
            public string Message { get; set; }
            public bool isActive { get; set; }
            public string ShareId { get; set; }
        }

        #endregion

        #region scheduling, notifications, meetings

        public class CreateAppointmentRequest
        {
            public int editAppointmentId { get; set; }
            /// <summary>
            /// The date and the two times are separate DateTime values. The client's offset in
            /// minutes and an IANA zone name travel alongside them.
            /// </summary>
            public DateTime date { get; set; }
            public DateTime timeStart { get; set; }
            public DateTime timeEnd { get; set; }
            public double timeZoneOffsetMinutes { get; set; }
            public string IANA { get; set; }
            public string title { get; set; }
            public string description { get; set; }
            public int siteId { get; set; }
            public int userId { get; set; }
            public int patientId { get; set; }
            public int referralId { get; set; }
            public string Attendees { get; set; }
            public List<int> GroupIds { get; set; }
            public VMeetingType VMeetingType { get; set; }
            public string OtherMeetingId { get; set; }
            public string OtherJoinURL { get; set; }
            public string zCallout { get; set; }
            public bool IncludeJoinURLPatient { get; set; }
            public bool IncludeJoinURLAttendee { get; set; }
            public bool SendNotifications { get; set; }
            public bool SendNotificationsToMyself { get; set; }
            /// <summary>
            /// Both skip flags are false unless a request sets them.
            /// </summary>
            public bool skipAppointmentConflictCheck { get; set; }
            public bool skipSpecialistAvailabilityCheck { get; set; }
            public bool isSpecialistView { get; set; }
        }

        public class NotificationsRequest
        {
            public string Type { get; set; }
            public int ObjectID { get; set; }
            /// <summary>
            /// ObjectIDType here is an IDType value, not a string as in the object-tree requests.
            /// </summary>
            public IDType ObjectIDType { get; set; }
            public string ConID { get; set; }
            public int aReferralId { get; set; }
            public string Specialists { get; set; }
            public string altMessage { get; set; }
            public string AuthToken { get; set; }
            public string altMessage2 { get; set; }
            public string altMessage3 { get; set; }
            public string altMessage4 { get; set; }
            public string altMessage5 { get; set; }
            public string addtlEmails { get; set; }
            public string Phone { get; set; }
            public string csvSpecialistIds { get; set; }
            public string csvPatientIds { get; set; }
            public string csvGroupIds { get; set; }
            public string csvAttendees { get; set; }
            public string MeetingID { get; set; }
            public iCal iCal { get; set; }
            public bool IsReminder { get; set; }
            public bool IsCancel { get; set; }
            public bool ForceReferralComplete { get; set; }
            public bool SendNotifications { get; set; }
            public bool SendNotificationsToMyself { get; set; }
        }

        public class SchedulerReminderRequest
        {
            public int ScheduleAppointmentID { get; set; }
        }

        public class PatVisitInfoRequestClass
        {
            public int ReferralID { get; set; }
            public string emails { get; set; }
        }

        public class PatVisitInfoResponseClass
        {
            /// <summary>
            /// Does not derive from WebServiceResponse and carries its own HasError flag.
            /// </summary>
            public bool HasError { get; set; }
            public string JoinURL { get; set; }
        }

        public class TryZoomCalloutRequestClass
        {
            public string MeetingID { get; set; }
            public string Endpoint { get; set; }
        }

        public class ScheduledZoomCalloutRequestClass
        {
            public string MeetingID { get; set; }
        }

        #endregion

        #region vitals

        public class GlucoseVitalss
        {
            public int GlucoseVitalID { get; set; }
            public double Value { get; set; }
            public string Units { get; set; }
            public string Color { get; set; }
            public DateTime TimeStamp { get; set; }
        }

        public class AddVitalsRequest
        {
            public string VitalID { get; set; }
            public int patientID { get; set; }
            public int vitalDeviceID { get; set; }
            public DateTime CreatedDtTm { get; set; }
            public bool ErroredDate { get; set; }
            public int NIBPSYS { get; set; }
            public int NIBPDIA { get; set; }
            public string NIBPUnits { get; set; }
            public int PULS { get; set; }
            public string PULSUnits { get; set; }
            public int SPO2 { get; set; }
            public string SPO2Units { get; set; }
            public int PP { get; set; }
            public string PPUnits { get; set; }
            public int HR { get; set; }
            public string HRUnits { get; set; }
            /// <summary>
            /// Weight and temperature arrive in both units as separate fields, with no conversion
            /// between them here.
            /// </summary>
            public double WeightLBS { get; set; }
            public double WeightKGS { get; set; }
            public double TemperatureF { get; set; }
            public double TemperatureC { get; set; }
            public int Respiration { get; set; }
            public string RespirationUnits { get; set; }
            /// <summary>
            /// Glucose can arrive as raw XElements, as a single BloodSugar or as a BloodSugars
            /// list.
            /// </summary>
            public List<XElement> Glucose { get; set; }
            public GlucoseVitalss BloodSugar { get; set; }
            public List<GlucoseVitalss> BloodSugars { get; set; }
            public double A1C1 { get; set; }
            public string A1C1Units { get; set; }
        }

        public class VitalColors
        {
            /// <summary>
            /// One color string for each vital measure, named Color_ plus the measure.
            /// </summary>
            public string Color_NIBPSYS { get; set; }
            public string Color_NIBPDIA { get; set; }
            public string Color_Pulse { get; set; }
            public string Color_PP { get; set; }
            public string Color_HeartRate { get; set; }
            public string Color_SPO2 { get; set; }
            public string Color_A1C1 { get; set; }
            public string Color_Respiration { get; set; }
            public string Color_TemperatureF { get; set; }
            public string Color_TemperatureC { get; set; }
            public string Color_EstimatedAverageGlucose { get; set; }
            public string Color_WeightKGS { get; set; }
            public string Color_WeightLBS { get; set; }
        }

        #endregion

        /// <summary>
        /// The intake and follow-up request bases have identical members but remain separate types.
        /// </summary>
        public class BRISATRAIntakeFormDataRequestBaseClass
        {
            public int PatientId { get; set; }
            public int DocumentId { get; set; }
            public int ReferralId { get; set; }
            public int SiteId { get; set; }
            public bool IsFinal { get; set; }
        }

        public class BRISATRAFollowUpFormDataRequestBaseClass
        {
            public int PatientId { get; set; }
            public int DocumentId { get; set; }
            public int ReferralId { get; set; }
            public int SiteId { get; set; }
            public bool IsFinal { get; set; }
        }

        #region members the pieces use that no piece declared

        // Filled by isValidLicense, as on SOBasePage.
        private bool isDemo = false;
        /// <summary>
        /// Instance fields, so each new utility instance starts with these defaults.
        /// </summary>
        private string DaysLeftOnDemo = "";
        private int SitesCount = 0;

        /// <summary>
        /// The member names are the exact strings compared with CurrentUser.Roles below, so
        /// renaming one changes which users pass.
        /// </summary>
        public enum UserRole
        {
            serviceadmin,
            supersiteadmin,
            siteadmin,
            user
        }

        private bool isServiceAdmin()
        {
            // Exact, case-sensitive string equality. Roles must equal "serviceadmin" exactly, so a
            // role string with different casing or several roles fails all three checks.
            return CurrentUser.Roles == UserRole.serviceadmin.ToString();
        }

        private bool isSuperSiteAdmin()
        {
            return CurrentUser.Roles == UserRole.supersiteadmin.ToString();
        }

        private bool isSiteAdmin()
        {
            return CurrentUser.Roles == UserRole.siteadmin.ToString();
        }

        private static void sortList(List<JstreeSiteData> list)
        {
            // Sorts in place by data with current-culture rules. List.Sort is not stable, so nodes
            // with equal data may swap places.
            list.Sort((a, b) => string.Compare(a.data, b.data, StringComparison.CurrentCulture));
        }

        // The study viewer page the image viewer links to.
        private static string getPage()
        {
            return "StudyViewer.aspx";
        }

        // A site-relative path ("~/x" or "/x") as a path to append to the site root URL.
        private static string fixRelativePath(string path)
        {
            // Removes every leading '~' and '/', so "~/images/a.png" and "/images/a.png" both give
            // "images/a.png". Null gives "".
            return (path ?? "").TrimStart('~', '/');
        }

        // An empty list means the user is no restricted specialist: every patient passes.
        private static bool CheckMultiSpecialitySelection(List<Specialty> specialties, Patient patient)
        {
            // A patient passes when any referral has a specialty whose ID is in the list.
            // Referrals without a specialty never match, so a patient who only has such referrals
            // fails any non-empty list.
            return specialties.Count == 0 || patient.Referrals.Any(r => r.Specialty != null && specialties.Any(s => s.SpecialtyID == r.Specialty.SpecialtyID));
        }

        private static class StaticStringResource
        {
            /// <summary>
            /// A static table, shared by every caller and looked up by exact key.
            /// </summary>
            private static readonly Dictionary<string, string> strings = new Dictionary<string, string>
            {
                { "electronicSignature", "Electronic Signature" }
            };

            public static string Get(string key)
            {
                string value;
                // An unknown key is returned as itself, so a missing entry shows its key instead
                // of throwing.
                return strings.TryGetValue(key, out value) ? value : key;
            }
        }

        // A vitals row pushed to the vitals managers over SignalR.
        public class relevantVitals
        {
            public relevantVitals(Vital vital)
            {
            }
        }

        public class UploadManagerInfo
        {
            public Upload Upload { get; set; }
        }

        // The pending upload of this user, by checksum, else by file name.
        private UploadManagerInfo FindUpload(string filename, string checksum, string idType, int id, User user)
        {
            // A non-empty checksum decides the lookup alone, and the file name is used only when
            // the checksum is null or empty. Both queries go through UnitOfWorkScope.Current
            // instead of opening a scope as the preview helpers below do. Each takes the first
            // match when several exist.
            Upload upload = !string.IsNullOrEmpty(checksum)
                ? UnitOfWorkScope.Current.DbContext.Uploads.Where(u => u.CheckSum == checksum && u.Author.UserID == user.UserID).FirstOrDefault()
                : UnitOfWorkScope.Current.DbContext.Uploads.Where(u => u.Filename == filename && u.Author.UserID == user.UserID).FirstOrDefault();
            // No match gives null, not an empty wrapper.
            return upload == null ? null : new UploadManagerInfo { Upload = upload };
        }

        private void CreateDocumentPreviewAndThumbnail_ObjectScope(int documentId, string idType, string id)
        {
            // Opens and disposes its own unit of work around the load and the preview build. An
            // unknown ID does nothing and raises no error.
            using (var uow = new UnitOfWorkScope())
            {
                var document = uow.DbContext.Documents.FirstOrDefault(x => x.DocumentID == documentId);
                if (document != null)
                    Bus.CreateDocumentPreviewAndThumbnail(document, true);
            }
        }

        private void CreateCommunityFilePreviewAndThumbnail_ObjectScope(int communityFileId, string idType, string id)
        {
            using (var uow = new UnitOfWorkScope())
            {
                // Community files follow the same scoped load-then-build pattern, and an unknown
                // ID again does nothing.
                var file = uow.DbContext.CommunityFiles.FirstOrDefault(x => x.CommunityFileID == communityFileId);
                if (file != null)
                    Bus.CreateCommunityFilePreviewAndThumbnail(file);
            }
        }

        // Writes an image and a small copy of it.
        private static class ImageTransform
        {
            public class ResolutionImage
            {
                public string OriginalName { get; set; }
                public string SmallName { get; set; }
            }

            /// <summary>
            /// The buffer is first written to originalName, replacing any file at that path, and is
            /// then reloaded from disk. The using blocks release the lock that Image.FromFile holds
            /// on the file.
            /// </summary>
            public static ResolutionImage generateResolutionImage(string originalName, string smallName, byte[] buffer)
            {
                System.IO.File.WriteAllBytes(originalName, buffer);
                // The small copy is 128 pixels wide, with its height scaled by integer division:
                // 1024×768 gives 128×96. Math.Max keeps both the divisor and the height at least
                // 1. The callback and IntPtr.Zero are the arguments GetThumbnailImage requires.
                using (var image = System.Drawing.Image.FromFile(originalName))
                using (var small = image.GetThumbnailImage(128, Math.Max(1, image.Height * 128 / Math.Max(1, image.Width)), () => false, IntPtr.Zero))
                    small.Save(smallName);
                return new ResolutionImage { OriginalName = originalName, SmallName = smallName };
            }
        }

        #endregion
    }
}

namespace SecondOpinion.ws
{
    internal static class UtilityStringExtensions
    {
        // Letters and digits only, lower case (the form Site.NameClean keeps).
        public static string ToCleanString(this string text)
        {
            // char.IsLetterOrDigit accepts any Unicode letter or digit, so "St. Mary's 2" becomes
            // "stmarys2" and accented letters are kept. Null gives "".
            return new string((text ?? "").Where(char.IsLetterOrDigit).ToArray()).ToLowerInvariant();
        }
    }
}

namespace LanraZo.Classes
{
    // A media file as utility.PatientImageGetInfo reads it.
    public class MediaFileClass
    {
        /// <summary>
        /// ID is a decimal, not an int.
        /// </summary>
        public decimal ID { get; set; }
        public string MediaFilename { get; set; }
        public string MediaType { get; set; }
        public byte[] FileBuffer { get; set; }
    }
}
