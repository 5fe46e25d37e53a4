/*
 * Defines the response shapes for the v1 REST API as nested classes inside one static container.
 * Most of them take a data-model entity (Site, Patient, User, Referral, Consultation, Comment,
 * Specialty, DocumentType, Document, ePatientLookup) in their constructor and copy it into flat
 * properties. Object links become integer IDs, with 0 where an optional link is absent, and dates
 * become preformatted strings. The referral, consultation and document wrappers nest further
 * wrappers and fill comment, image and HTML members by calling CRAM. LogResponse and
 * VitalsReportResponse derive from aResponse and take an HttpStatusCode. The remaining holders
 * have no entity constructor and are filled property by property by their callers.
 */
using System;
using System.Collections.Generic;
using System.Net;
using SecondOpinion.DataModel;
using System.Linq;
using System.Web;
using System.Data;

using SecondOpinion.Bus;
using log4net;

namespace SecondOpinion.RESTApi.v1
{
    /// <summary>
    /// Static, so it cannot be instantiated; it only groups the nested types, which other code
    /// names as CRACResponse.X, as AuthResponse.Specialties does.
    /// </summary>
    public static class CRACResponse
    {
        /// <summary>
        /// Passes the status to aResponse and adds account and contact fields that the caller sets
        /// after construction.
        /// </summary>
        public class LogResponse : aResponse
        {
            /// <summary>
            /// Kept apart from the HttpStatusCode given to the constructor; the constructor never
            /// sets it, so it stays 0 unless a caller assigns it.
            /// </summary>
            private int _responseCode;
            private bool _isSuccess;
            /// <summary>
            /// A DateTime is a value type, so if it is never assigned it reads as DateTime.MinValue
            /// (0001-01-01), not null.
            /// </summary>
            private DateTime _expirationDt;
            /// <summary>
            /// Backs ContactsJSON; the string is stored and returned as given, with no parsing or
            /// checking here.
            /// </summary>
            private string _contacts;
            /// <summary>
            /// These backing names differ from the public names (AccountEmail, AccountPhone,
            /// AccountName), so a rename must touch the property, not only the field, to change
            /// what readers of the object see.
            /// </summary>
            private string _userEmail;
            private string _userPhone;
            private string _userName;
            /// <summary>
            /// Defaults to false until a caller sets IsContactsPending.
            /// </summary>
            private bool _contactsPending;

            public int ResponseCode
            {
                get { return _responseCode; }
                set { _responseCode = value; }
            }
            public bool IsSuccess
            {
                get { return _isSuccess; }
                set { _isSuccess = value; }
            }
            public DateTime ExpirationDt
            {
                get { return _expirationDt; }
                set { _expirationDt = value; }
            }
            

            public string ContactsJSON
            {
                get { return _contacts; }
                set { _contacts = value; }
            }


            public string AccountEmail
            {
                get { return _userEmail; }
                set { _userEmail = value; }
            }


            public string AccountPhone
            {
                get { return _userPhone; }
                set { _userPhone = value; }
            }


            public string AccountName
            {
                get { return _userName; }
                set { _userName = value; }
            }


            public bool IsContactsPending
            {
                get { return _contactsPending; }
                set { _contactsPending = value; }
            }
            
            /// <summary>
            /// IsSuccess becomes true only for exactly HttpStatusCode.OK (200). Any other code,
            /// such as Created (201) or NotFound (404), leaves it false, though a caller may still
            /// set it later.
            /// </summary>
            public LogResponse(HttpStatusCode returnStatus)
                : base(returnStatus)
            {
                if (returnStatus == HttpStatusCode.OK) { IsSuccess = true; }
            }
            /// <summary>
            /// The parameterless form passes NotFound to the base, so a fresh LogResponse reads as
            /// a failure (IsSuccess false) until a caller changes it.
            /// </summary>
            public LogResponse() : base(HttpStatusCode.NotFound) { }
        }
        /// <summary>
        /// Adds one string, PDFLocation, to the aResponse base; the location is stored exactly as
        /// the caller assigns it.
        /// </summary>
        public class VitalsReportResponse : aResponse
        {
 
            private string _pdfLocation;
            public string PDFLocation
            {
                get { return _pdfLocation; }
                set { _pdfLocation = value; }
            }
   
            /// <summary>
            /// Forwards the status to aResponse; PDFLocation is not set here and stays null until a
            /// caller assigns it.
            /// </summary>
            public VitalsReportResponse(HttpStatusCode returnStatus)
                : base(returnStatus)
            {
                if (returnStatus == HttpStatusCode.OK)
                {
                    
                }
            }
            /// <summary>
            /// As with LogResponse, the parameterless form defaults the status to NotFound.
            /// </summary>
            public VitalsReportResponse() : base(HttpStatusCode.NotFound) { }
        }
        /// <summary>
        /// Plain holder that does not derive from aResponse; every member is assigned by the caller
        /// after construction.
        /// </summary>
        public class AuthResponse
        {
            private int _userID;
            private string _authToken;
            /// <summary>
            /// Holds SpecialtyResponse wrappers rather than Specialty entities, and is null until
            /// assigned.
            /// </summary>
            private IList<CRACResponse.SpecialtyResponse> _specialties;
            
            
            public int UserID
            {
                get { return _userID; }
                set { _userID = value; }
            }
            
            
            public string AuthToken
            {
                get { return _authToken; }
                set { _authToken = value; }
            }


            public IList<CRACResponse.SpecialtyResponse> Specialties
            {
                get { return _specialties; }
                set { _specialties = value; }
            }

            /// <summary>
            /// Sets nothing, so UserID starts at 0 and AuthToken and Specialties start as null.
            /// </summary>
            public AuthResponse() 
            {
            }
        }
        /// <summary>
        /// Pairs a username with an email. With no explicit constructor, both values are null until
        /// set.
        /// </summary>
        public class UserEmailResponse
        {
            private string _username;
            private string _email;

            
            public string Username
            {
                get { return _username; }
                set { _username = value; }
            }
            
            
            public string Email
            {
                get { return _email; }
                set { _email = value; }
            }
        }
        /// <summary>
        /// Flattens a Site into its ID, its parent's ID, a name and a description.
        /// </summary>
        public class SiteResponse
        {
            private int _siteID;
            /// <summary>
            /// 0 stands for "no parent site"; see the constructor.
            /// </summary>
            private int _parent_siteID;
            private string _name;
            private string _description;

            public int SiteID
            {
                get { return _siteID; }
                set { _siteID = value; }
            }
            
            public int Parent_SiteID
            {
                get { return _parent_siteID; }
                set { _parent_siteID = value; }
            }
            
            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }
            
            public string Description
            {
                get { return _description; }
                set { _description = value; }
            }

            /// <summary>
            /// s must be non-null. A null ParentSite maps to 0, so a top-level site gets
            /// Parent_SiteID 0, while a site under site 7 gets 7. Only the direct parent is
            /// recorded, not the whole chain.
            /// </summary>
            public SiteResponse(Site s)
            {
                this.SiteID = s.SiteID;
                this.Parent_SiteID = s.ParentSite==null?0:s.ParentSite.SiteID;
                this.Name = s.Name;
                this.Description = s.Description;
            }

        }
        /// <summary>
        /// Flattens a Patient; its site and author become integer IDs.
        /// </summary>
        public class PatientResponse
        {
            private int _patientID;
            private int _siteID;
            private int _author_UserID;
            
            private string _visibleID;
            private string _firstName;
            private string _lastName;
            private string _gender;
            private string _email;
            /// <summary>
            /// The date of birth is kept as a preformatted string, not a DateTime; see the
            /// constructor.
            /// </summary>
            private string _dob;

            
            public int PatientID
            {
                get { return _patientID; }
                set { _patientID = value; }
            }
            
            public int SiteID
            {
                get { return _siteID; }
                set { _siteID = value; }
            }
            
            public int Author_UserID
            {
                get { return _author_UserID; }
                set { _author_UserID = value; }
            }
            
            public string VisibleID
            {
                get { return _visibleID; }
                set { _visibleID = value; }
            }
            
            public string FirstName
            {
                get { return _firstName; }
                set { _firstName = value; }
            }
            
            public string LastName
            {
                get { return _lastName; }
                set { _lastName = value; }
            }
            
            public string Gender
            {
                get { return _gender; }
                set { _gender = value; }
            }
            
            public string Email
            {
                get { return _email; }
                set { _email = value; }
            }
            
            public string DOB
            {
                get { return _dob; }
                set { _dob = value; }
            }

            /// <summary>
            /// Unlike the optional links elsewhere in this file, p.Site and p.Author are
            /// dereferenced with no null check. Both must be set, or construction throws a
            /// NullReferenceException.
            /// </summary>
            public PatientResponse(Patient p)
            {
                PatientID = p.PatientID;
                SiteID = p.Site.SiteID;
                Author_UserID = p.Author.UserID;
                VisibleID = p.VisibleID;
                FirstName = p.FirstName;
                LastName = p.LastName;
                Gender = p.Gender;
                Email = p.Email;
                // The custom format gives month/day/year with leading zeros, e.g. 5 March 1990
                // becomes "03/05/1990". The "/" is the current culture's date separator, so a
                // culture that uses "." would give "03.05.1990".
                DOB = p.DateOfBirth.ToString("MM/dd/yyyy");
            }
        }
        /// <summary>
        /// Flattens a User into identity fields, a role string and boolean specialist and
        /// permission flags.
        /// </summary>
        public class UserResponse
        {
            private int _userID;
            private string _firstName;
            private string _lastName;
            private string _email;
            private string _username;

            /// <summary>
            /// Copied unchanged from u.Roles as one string; it is not split or checked here.
            /// </summary>
            private string _role;
            
            private bool _isSpecialist;
            private bool _isRestrictedSpecialist;

            /// <summary>
            /// Each of the four flags is copied one-to-one from the matching *Attr member of User;
            /// no flag is derived from another here.
            /// </summary>
            private bool _canView;
            private bool _canCreate;
            private bool _canModify;
            private bool _canLock;


            public int UserID
            {
                get { return _userID; }
                set { _userID = value; }
            }
            
            public string FirstName
            {
                get { return _firstName; }
                set { _firstName = value; }
            }
            
            public string LastName
            {
                get { return _lastName; }
                set { _lastName = value; }
            }
            
            public string Email
            {
                get { return _email; }
                set { _email = value; }
            }
            
            public string Username
            {
                get { return _username; }
                set { _username = value; }
            }
            public string Role
            {
                get { return _role; }
                set { _role = value; }
            }
            
            public bool isSpecialist
            {
                get { return _isSpecialist; }
                set { _isSpecialist = value; }
            }
            
            public bool isRestrictedSpecialist
            {
                get { return _isRestrictedSpecialist; }
                set { _isRestrictedSpecialist = value; }
            }
            
            public bool canView
            {
                get { return _canView; }
                set { _canView = value; }
            }
            
            public bool canCreate
            {
                get { return _canCreate; }
                set { _canCreate = value; }
            }
            
            public bool canModify
            {
                get { return _canModify; }
                set { _canModify = value; }
            }
            
            public bool canLock
            {
                get { return _canLock; }
                set { _canLock = value; }
            }

            /// <summary>
            /// u must be non-null. Username comes from u.UserName, and the two specialist flags
            /// come from Specialist and RestrictedSpecialist.
            /// </summary>
            public UserResponse(User u)
            {
                UserID = u.UserID;
                FirstName = u.FirstName;
                LastName = u.LastName;
                Email = u.Email;
                Username = u.UserName;
                Role = u.Roles;

                isSpecialist = u.Specialist;
                isRestrictedSpecialist = u.RestrictedSpecialist;

                canView = u.ViewAttr;
                canCreate = u.CreateAttr;
                canModify = u.ModifyAttr;
                canLock = u.LockAttr;
            }

        }

        /// <summary>
        /// The widest wrapper: scalar fields from a Referral and its linked entities, plus nested
        /// image, comment and consultation lists that CRAM supplies.
        /// </summary>
        public class ReferralResponse
        {
            private int _referralID;
            private int _patientID;
            private int _author_UserID;
            private int _specialtyID;
            private int _subSpecialtyID;
            private int _urgency;
            private string _summary;
            private string _body;
            private bool _ready;
            private bool _complete;
            private bool _isPublic;
            /// <summary>
            /// User IDs of the assigned doctors, taken from each Doctor's User rather than any ID
            /// of the Doctor itself; see getSpecialistIDs.
            /// </summary>
            private IList<int> _assignedSpecialist_UserIDs;
            private string _htmlView;
            private string _authorName;
            private string _specialtyName;
            private string _dateTime;
            /// <summary>
            /// Assigned from its own CRAM call, separate from _imageList, so this class does not
            /// derive it from the list's count.
            /// </summary>
            private int _imageCount;
            private string _clinicLocation;
            private IList<DocumentResponse> _imageList;
            private IList<CommentResponse> _comments;
            private IList<ConsultationResponse> _consultations;
            private string _patientvisibleID;
            private string _patientSecondaryID;
            private string _referralSecondaryID;

            public int ReferralID
            {
                get { return _referralID; }
                set { _referralID = value; }
            }
            
            public int PatientID
            {
                get { return _patientID; }
                set { _patientID = value; }
            }
            
            public int Author_UserID
            {
                get { return _author_UserID; }
                set { _author_UserID = value; }
            }
            
            public int SpecialtyID
            {
                get { return _specialtyID; }
                set { _specialtyID = value; }
            }
            
            public int SubSpecialtyID
            {
                get { return _subSpecialtyID; }
                set { _subSpecialtyID = value; }
            }
            
            public int Urgency
            {
                get { return _urgency; }
                set { _urgency = value; }
            }
            
            public string Summary
            {
                get { return _summary; }
                set { _summary = value; }
            }
            
            public string Body
            {
                get { return _body; }
                set { _body = value; }
            }
            
            public bool Ready
            {
                get { return _ready; }
                set { _ready = value; }
            }
            
            public bool Complete
            {
                get { return _complete; }
                set { _complete = value; }
            }
            
            public bool isPublic
            {
                get { return _isPublic; }
                set { _isPublic = value; }
            }
            
            public IList<int> AssignedSpecialist_UserIDs
            {
                get { return _assignedSpecialist_UserIDs; }
                set { _assignedSpecialist_UserIDs = value; }
            }
            
            public string htmlView
            {
                get { return _htmlView; }
                set { _htmlView = value; }
            }
            
            public string AuthorName
            {
                get { return _authorName; }
                set { _authorName = value; }
            }
            
            public string SpecialtyName
            {
                get { return _specialtyName; }
                set { _specialtyName = value; }
            }
            
            public string DateTime
            {
                get { return _dateTime; }
                set { _dateTime = value; }
            }
            
            public int ImageCount
            {
                get { return _imageCount; }
                set { _imageCount = value; }
            }
            
            public string ClinicLocation
            {
                get { return _clinicLocation; }
                set { _clinicLocation = value; }
            }
            
            public IList<DocumentResponse> ImageList
            {
                get { return _imageList; }
                set { _imageList = value; }
            }
            
            public IList<CommentResponse> Comments
            {
                get { return _comments; }
                set { _comments = value; }
            }
            
            public IList<ConsultationResponse> Consultations
            {
                get { return _consultations; }
                set { _consultations = value; }
            }
            
            public string Patient_VisibleID
            {
                get { return _patientvisibleID; }
                set { _patientvisibleID = value; }
            }
            
            public string Patient_SecondaryID
            {
                get { return _patientSecondaryID; }
                set { _patientSecondaryID = value; }
            }

            public string Referral_SecondaryID
            {
                get { return _referralSecondaryID; }
                set { _referralSecondaryID = value; }
            }

            /// <summary>
            /// r.Patient, r.Author, r.Specialty and r.Doctors are dereferenced without null checks
            /// and must be set; only SubSpecialty is optional. AuthToken is forwarded only to
            /// buildHTMLView and getConsultations.
            /// </summary>
            public ReferralResponse(Referral r, string AuthToken)
            {
                this.ReferralID = r.ReferralID;
                this.PatientID = r.Patient.PatientID;
                this.Author_UserID = r.Author.UserID;
                // AuthorName is the author's UserName, not a first and last name.
                this.AuthorName = r.Author.UserName;
                this.SpecialtyID = r.Specialty.SpecialtyID;
                this.SpecialtyName = r.Specialty.Name;
                // A referral with no sub-specialty gets 0, while one whose sub-specialty has
                // SpecialtyID 12 gets 12.
                this.SubSpecialtyID = r.SubSpecialty == null ? 0 :  r.SubSpecialty.SpecialtyID;
                this.Urgency = r.Urgency;
                this.Summary = r.Summary;
                this.Body = r.Body;
                this.Ready = r.Ready;
                this.Complete = r.Complete;
                this.isPublic = r.isPublic;
                // The doctors are copied to a list first, then reduced to user IDs by
                // getSpecialistIDs.
                AssignedSpecialist_UserIDs = getSpecialistIDs(r.Doctors.ToList());
                // The 24-hour "HH" gives, e.g., "03/05/2021 14:07" for 2:07 pm, with the culture's
                // date separator in place of "/".
                this.DateTime = r.CreatedDt.ToString("MM/dd/yyyy HH:mm");
                this.ClinicLocation = r.ClinicLocation;
                this.Patient_VisibleID = r.Patient.VisibleID;
                // The secondary IDs come from differently named members: Patient.SPatientID and
                // Referral.SecondaryID.
                this.Patient_SecondaryID = r.Patient.SPatientID;
                this.Referral_SecondaryID = r.SecondaryID;
                // The HTML view is built by CRAM from the referral and the caller's token.
                htmlView = CRAM.buildHTMLView(r,AuthToken);


                // These four CRAM results are assigned as returned, with no null check.
                // Consultations is the only one of them that receives the token, which each
                // ConsultationResponse constructor also takes.
                ImageCount = CRAM.ImageCount(r);
                ImageList = CRAM.ImageList(r);
                Comments = CRAM.getComments(r);
                Consultations = CRAM.getConsultations(r, AuthToken);
            }
            /// <summary>
            /// Maps each Doctor to its User.UserID, keeping order and duplicates. Doctors whose
            /// users are 4 and 9 give [4, 9], and an empty list gives an empty list. Every
            /// Doctor.User must be non-null. The extra ToList makes another copy before projecting.
            /// </summary>
            private IList<int> getSpecialistIDs(IList<Doctor> specialists)
            {

                return specialists.ToList().Select(s => s.User.UserID).ToList();

            }
        }

        /// <summary>
        /// Flattens a Consultation. Most of its IDs and text come from the consultation's linked
        /// Document rather than from the consultation itself.
        /// </summary>
        public class ConsultationResponse
        {
            private int _consultationID;
            private int _referralID;
            private int _patientID;
            private int _userID;
            /// <summary>
            /// ID of the Document that the consultation hangs on.
            /// </summary>
            private int _documentID;
            private string _body;
            private string _notes;
            private string _description;
            private bool _complete;
            private string _htmlview;
            private IList<CommentResponse> _comments;
            private string _authorname;
            private string _datetime;
            
            public int ConsultationID
            {
                get { return _consultationID; }
                set { _consultationID = value; }
            }
            
            public int ReferralID
            {
                get { return _referralID; }
                set { _referralID = value; }
            }
            
            public int PatientID
            {
                get { return _patientID; }
                set { _patientID = value; }
            }
            
            /// <summary>
            /// Backed by a field named _userID; the public name is Author_UserID.
            /// </summary>
            public int Author_UserID
            {
                get { return _userID; }
                set { _userID = value; }
            }
            
            public int DocumentID
            {
                get { return _documentID; }
                set { _documentID = value; }
            }
            
            public string Body
            {
                get { return _body; }
                set { _body = value; }
            }
            
            public string Notes
            {
                get { return _notes; }
                set { _notes = value; }
            }
            
            public string Description
            {
                get { return _description; }
                set { _description = value; }
            }
            
            public bool Complete
            {
                get { return _complete; }
                set { _complete = value; }
            }
            
            public string htmlView
            {
                get { return _htmlview; }
                set { _htmlview = value; }
            }
            
            public IList<CommentResponse> Comments
            {
                get { return _comments; }
                set { _comments = value; }
            }
            
            public string AuthorName
            {
                get { return _authorname; }
                set { _authorname = value; }
            }
            
            public string DateTime
            {
                get { return _datetime; }
                set { _datetime = value; }
            }


            /// <summary>
            /// c.Document and its Referral, Patient and Author must all be non-null, since each is
            /// dereferenced unchecked. Body and Complete come from the consultation itself, while
            /// Notes and Description come from its document.
            /// </summary>
            public ConsultationResponse(Consultation c, string AuthToken)
            {
                ConsultationID = c.ConsultationID;
                ReferralID = c.Document.Referral.ReferralID;
                PatientID = c.Document.Patient.PatientID;
                Author_UserID = c.Document.Author.UserID;
                DocumentID = c.Document.DocumentID;
                Body = c.Body;
                Notes = c.Document.Notes;
                Description = c.Document.Description;
                Complete = c.Complete;
                // Comments and the HTML view come from CRAM; only the view call receives the
                // token.
                Comments = CRAM.getComments(c);
                htmlView = CRAM.buildHTMLView(c, AuthToken);
                AuthorName = c.Document.Author.UserName;
                // The timestamp is the consultation's CreatedDt, not the document's, and uses the
                // same "MM/dd/yyyy HH:mm" format as referrals and comments.
                DateTime = c.CreatedDt.ToString("MM/dd/yyyy HH:mm");
            }

        }

        /// <summary>
        /// Flattens a Comment. Parent_CommentID links replies to their parent comment, and three
        /// optional links say what the comment is attached to.
        /// </summary>
        public class CommentResponse
        {
            private int _commentID;
            /// <summary>
            /// Copied straight from Comment.ParentKey; see the constructor.
            /// </summary>
            private int _parent_commentID;
            private int _author_UserID;
            private int _patientID;
            private int _referralID;
            private int _documentID;
            private string _content;
            private string _authorname;
            private string _datetime;
            
            public int CommentID
            {
                get { return _commentID; }
                set { _commentID = value; }
            }
            
            public int Parent_CommentID
            {
                get { return _parent_commentID; }
                set { _parent_commentID = value; }
            }
            
            public int Author_UserID
            {
                get { return _author_UserID; }
                set { _author_UserID = value; }
            }
            
            public int PatientID
            {
                get { return _patientID; }
                set { _patientID = value; }
            }
            
            public int ReferralID
            {
                get { return _referralID; }
                set { _referralID = value; }
            }
            
            public int DocumentID
            {
                get { return _documentID; }
                set { _documentID = value; }
            }
            
            public string Content
            {
                get { return _content; }
                set { _content = value; }
            }
            
            public string AuthorName
            {
                get { return _authorname; }
                set { _authorname = value; }
            }
            
            public string DateTime
            {
                get { return _datetime; }
                set { _datetime = value; }
            }

            /// <summary>
            /// c.Author is required. Patient, Referral and Document each map to 0 when null, so a
            /// comment attached only to document 30 gives DocumentID 30 with PatientID 0 and
            /// ReferralID 0.
            /// </summary>
            public CommentResponse(Comment c)
            {
                CommentID = c.CommentID;
                // Taken as is, with no null-to-0 mapping like the three links below, so any
                // default or sentinel value comes from Comment.ParentKey itself.
                Parent_CommentID = c.ParentKey;
                Author_UserID = c.Author.UserID;
                AuthorName = c.Author.UserName;
                PatientID = c.Patient == null ? 0 : c.Patient.PatientID;
                ReferralID = c.Referral == null ? 0 : c.Referral.ReferralID;
                DocumentID = c.Document == null ? 0 : c.Document.DocumentID;
                Content = c.Content;
                DateTime = c.CreatedDt.ToString("MM/dd/yyyy HH:mm");
            }
        }

        /// <summary>
        /// Flattens a Specialty to its ID, its parent's ID and its name. AuthResponse.Specialties
        /// carries lists of these.
        /// </summary>
        public class SpecialtyResponse
        {
            private int _specialtyID;
            private int _parent_SpecialtyID;
            private string _name;

            
            public int SpecialtyID
            {
                get { return _specialtyID; }
                set { _specialtyID = value; }
            }
            
            public int Parent_SpecialtyID
            {
                get { return _parent_SpecialtyID; }
                set { _parent_SpecialtyID = value; }
            }
            
            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }



            /// <summary>
            /// A null ParentSpecialty gives 0, so a top-level specialty has Parent_SpecialtyID 0,
            /// while a sub-specialty of specialty 3 has 3. Only the direct parent is recorded.
            /// </summary>
            public SpecialtyResponse(Specialty s)
            {
                SpecialtyID = s.SpecialtyID;
                Parent_SpecialtyID = s.ParentSpecialty == null ? 0 : s.ParentSpecialty.SpecialtyID;
                Name = s.Name;
            }
        }

        /// <summary>
        /// Copies a DocumentType's ID, name and ParentIDType string unchanged.
        /// </summary>
        public class DocumentTypeResponse
        {
            private int _documentTypeID;
            private string _name;
            private string _parentIDType;

            public int DocumentTypeID
            {
                get { return _documentTypeID; }
                set { _documentTypeID = value; }
            }
         
            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }
      
            public string ParentIDType
            {
                get { return _parentIDType; }
                set { _parentIDType = value; }
            }

            /// <summary>
            /// d must be non-null. DocumentResponse relies on this by wrapping its document's
            /// DocumentType without a check.
            /// </summary>
            public DocumentTypeResponse(DocumentType d)
            {
                DocumentTypeID = d.DocumentTypeID;
                Name = d.Name;
                ParentIDType = d.ParentIDType;
            }
        }

        /// <summary>
        /// Flattens a Document. ReferralResponse.ImageList is a list of these.
        /// </summary>
        public class DocumentResponse
        {

            private int _documentID;
            private int _patientID;
            private int _referralID;
            private string _description;
            private string _notes;
            /// <summary>
            /// Nested wrapper rather than the DocumentType entity, built in the constructor.
            /// </summary>
            private DocumentTypeResponse _documentType;
            private IList<CommentResponse> _comments;

            public int DocumentID
            {
                get { return _documentID; }
                set { _documentID = value; }
            }
            
            public int PatientID
            {
                get { return _patientID; }
                set { _patientID = value; }
            }
            
            public int ReferralID
            {
                get { return _referralID; }
                set { _referralID = value; }
            }
            
            public string Description
            {
                get { return _description; }
                set { _description = value; }
            }
            
            public string Notes
            {
                get { return _notes; }
                set { _notes = value; }
            }
            
            public CRACResponse.DocumentTypeResponse DocumentType
            {
                get { return _documentType; }
                set { _documentType = value; }
            }
            
            public IList<CommentResponse> Comments
            {
                get { return _comments; }
                set { _comments = value; }
            }


            /// <summary>
            /// Patient and Referral are optional and map to 0. d.DocumentType must be set, because
            /// the nested DocumentTypeResponse constructor dereferences it. Comments come from
            /// CRAM.
            /// </summary>
            public DocumentResponse(Document d)
            {
                this.DocumentID = d.DocumentID;
                this.PatientID = d.Patient == null ? 0 : d.Patient.PatientID;
                this.ReferralID = d.Referral==null?0:d.Referral.ReferralID;
                this.Description = d.Description;
                this.Notes = d.Notes;
                this.DocumentType = new DocumentTypeResponse(d.DocumentType);

                this.Comments = CRAM.getComments(d);

            }

        }

        /// <summary>
        /// Plain holder with a status string and a ResKey string; there is no constructor, so the
        /// caller sets both.
        /// </summary>
        public class UploadResponse
        {
            private string _status;
            private string _reskey;

            
            public string Status
            {
                get { return _status; }
                set { _status = value; }
            }
            
            public string ResKey
            {
                get { return _reskey; }
                set { _reskey = value; }
            }
        }

        /// <summary>
        /// Holds only a status string, set by the caller.
        /// </summary>
        public class MultiUploadResponse
        {
            private string _status;

            
            public string Status
            {
                get { return _status; }
                set { _status = value; }
            }

        }

        /// <summary>
        /// Copies three strings from an ePatientLookup unchanged; e must be non-null.
        /// </summary>
        public class ePatientLookupResponse
        {
            private string _OMANG;
            private string _patientName;
            private string _facilityNumber;


            public string OMANGID
            {
                get { return _OMANG; }
                set { _OMANG = value; }
            }


            public string PatientName
            {
                get { return _patientName; }
                set { _patientName = value; }
            }


            public string FacilityNumber
            {
                get { return _facilityNumber; }
                set { _facilityNumber = value; }
            }

            public ePatientLookupResponse(ePatientLookup e)
            {
                OMANGID = e.OMANGID;
                PatientName = e.PatientName;
                FacilityNumber = e.FacilityNumber;
            }


        }

        /// <summary>
        /// Only carries two strings, plainToken and encryptedToken, that the caller assigns.
        /// Nothing here produces or checks either value. Unlike the rest of the file, the property
        /// names start in lower case, so renaming them changes the names that readers of this
        /// object see.
        /// </summary>
        public class ZoomWHResponse
        {
            private string _plainToken;
            private string _encryptedToken;


            public string plainToken
            {
                get { return _plainToken; }
                set { _plainToken = value; }
            }


            public string encryptedToken
            {
                get { return _encryptedToken; }
                set { _encryptedToken = value; }
            }
        }

    }
}
