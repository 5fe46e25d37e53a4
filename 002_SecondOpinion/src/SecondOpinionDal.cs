/*
 * Data access layer for users, sites, patients, specialties, comments and other entities. Each
 * public method opens its own UnitOfWorkScope and works through that scope's DbContext. Most
 * methods are reads that either materialize a whole set or fetch one row by key. The delete
 * methods call SaveChanges only when no enclosing scope exists, so an outer scope can batch and
 * commit them. Comments are versioned by a shared Key, and AddComment must create the first
 * version before UpdateComment can append later versions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Entity;
using System.Data;
using System.Data.Common;

using log4net;
using SecondOpinion.DataModel.Entities;
using SecondOpinion.Utilities;

namespace SecondOpinion
{
    /// <summary>
    /// Holds no fields of its own; all state it touches lives in the ambient
    /// UnitOfWorkScope.Current.
    /// </summary>
    public class SecondOpinionDal : ISecondOpinionDal
    {
        /// <summary>
        /// Passes straight through to the ambient scope's context. Reading it with no scope open
        /// yields null.
        /// </summary>
        public ISecondOpinionDbContext DbContext
        {
            get
            {
                return UnitOfWorkScope.Current != null
                    ? UnitOfWorkScope.Current.DbContext
                    : null;
            }
            // Writing replaces the context of the current scope, so every later call that shares
            // that scope sees the new context. Setting it with no scope open throws instead of
            // being silently dropped.
            set
            {
                if (UnitOfWorkScope.Current == null)
                    throw new InvalidOperationException("Must be called while a UnitOfWorkScope instance is in scope.");

                UnitOfWorkScope.Current.DbContext = value;
            }
        }

        /// <summary>
        /// Must run before other calls that rely on the initializer, because SetInitializer is
        /// registered per context type and governs how the database is set up when the context is
        /// first used.
        /// </summary>
        public void InitializeDatabase()
        {
            using (var scope = new UnitOfWorkScope())
            {
                Database.SetInitializer<SecondOpinionDbContext>(new SecondOpinionDbInitializer());
                // Builds a query over Users inside the fresh scope; nothing here enumerates it.
                var initializeDatabase = (from u in scope.DbContext.Users
                             select u);
            }
        }

        #region User CRUD
        public IEnumerable<User> GetUsers()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Users.ToList();
            }
        }

        public User GetUserByUserID(int userID)
        {
            using (var scope = new UnitOfWorkScope())
                return scope.DbContext.Users.SingleOrDefault(p => p.UserID == userID);
        }
        /// <summary>
        /// On a valid token, returns the owning user. If no token matches, or every matching token
        /// is older than three minutes, it returns a new empty User instead of null. Callers must
        /// therefore check the user's fields rather than test for null.
        /// </summary>
        public User GetUserByValidToken(string token)
        {
            // This default is what reaches the caller when no unexpired token is found.
            var user = new User();
            using (var scope = new UnitOfWorkScope())
            {
                // ToList runs the query and always returns a list, possibly empty, so the null
                // check below never blocks the path. The age test that follows runs in memory
                // because isTimeLimitOver is a C# method.
                var matchingTokens = scope.DbContext.Tokens.Where(x => x.myToken == token).ToList();
                if (matchingTokens != null)
                {
                    // Takes the first token younger than three minutes. For example, a token
                    // created 2 minutes ago passes, but one created 3 minutes or more ago is
                    // skipped.
                    var unexpiredToken = matchingTokens.Where(x => isTimeLimitOver(x.CreatedDt,new TimeSpan(0,3,0))==false).FirstOrDefault();
                    if(unexpiredToken !=null)
                    {
                        // FirstOrDefault can still yield null here if the token's UserId has no
                        // matching user row.
                        user = scope.DbContext.Users.Where(x => x.UserID == unexpiredToken.UserId).FirstOrDefault();
                    }
                }
            }
            return user;
        }

        /// <summary>
        /// Returns true once at least `timespan` has elapsed since `datetime`, measured against
        /// local DateTime.Now. With a 3-minute span, an elapsed time of 2:59 returns false, while
        /// 3:00 returns true because the comparison is strictly less-than.
        /// </summary>
        private bool isTimeLimitOver(DateTime datetime, TimeSpan timespan)
        {
            TimeSpan ts = DateTime.Now- datetime;
            if (ts < timespan) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lowercases the input but compares it to UserName exactly. A match therefore relies on
        /// stored names already being lowercase. A null userName throws at ToLower, and duplicate
        /// names make SingleOrDefault throw.
        /// </summary>
        public User GetUserByUserName(string userName)
        {
            using (var scope = new UnitOfWorkScope())
            {
                var lowerUserName = userName.ToLower();
                return scope.DbContext.Users.SingleOrDefault(p => p.UserName == lowerUserName);
            }
        }

        /// <summary>
        /// RemoveByID deletes by key without loading the entity first.
        /// </summary>
        public void DeleteUserByUserID(int userID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                scope.DbContext.RemoveByID<User>(userID);

                // Inside an outer scope the delete stays pending until that scope saves. Only a
                // top-level call commits immediately.
                if (scope.ParentScope == null)
                    scope.DbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Roles is treated as a comma-separated list. Wrapping both sides in commas means only
        /// whole entries match.
        /// </summary>
        public bool UserIsInRole(User user, string desiredRole)
        {
            // For example, Roles "Admin,Doctor" becomes ",Admin,Doctor,". That contains ",Doctor,"
            // but not ",Doc,". The comparison is case-sensitive.
            var r = "," + user.Roles + ",";
            return r.Contains("," + desiredRole + ",");
        }
        #endregion

        #region Site CRUD

        public IEnumerable<Site> GetSites()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Sites.ToList();
            }
        }
        public Site GetSiteBySiteID(int siteID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Sites.SingleOrDefault(p => p.SiteID == siteID);
            }
        }
        public Share GetShareByShareID(int shareID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Shares.SingleOrDefault(s => s.ShareID == shareID);
            }
        }
        

        /// <summary>
        /// Both name and password must equal the stored values exactly. No match returns null, and
        /// more than one match throws.
        /// </summary>
        public Site GetSiteBySiteNameAndPassword(string siteName, string sitePassword)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Sites.SingleOrDefault(p => p.Name == siteName && p.Password == sitePassword);
            }
        }

        /// <summary>
        /// A missing ID is a silent no-op, unlike DeleteUserByUserID, which removes by key
        /// directly.
        /// </summary>
        public void DeleteSiteBySiteID(int siteID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                var existingSite = scope.DbContext.Sites.SingleOrDefault(p => p.SiteID == siteID);
                if (existingSite != null)
                {
                    scope.DbContext.Remove(existingSite);
                    if (scope.ParentScope == null)
                        scope.DbContext.SaveChanges();
                }
            }
        }

        #endregion

        #region Patient CRUD

        public IEnumerable<Patient> GetPatients()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Patients.ToList();
            }
        }

        public Patient GetPatientByPatientID(int patientID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Patients.SingleOrDefault(p => p.PatientID == patientID);
            }
        }

        public CommunityFile GetCommunityFileByCommunityFileID(int commFileID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.CommunityFiles.SingleOrDefault(p => p.CommunityFileID == commFileID);
            }
        }

        public void DeletePatientByPatientID(int patientID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                var existingPatient = scope.DbContext.Patients.SingleOrDefault(p => p.PatientID == patientID);
                if (existingPatient != null)
                {
                    scope.DbContext.Remove(existingPatient);
                    if (scope.ParentScope == null)
                        scope.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns the filtered query itself rather than a list. The filtering runs only when the
        /// caller enumerates the result.
        /// </summary>
        public IEnumerable<Patient> SearchForPatient(string searchText)
        {
            if (searchText == null)
                throw new ArgumentNullException("searchText", "The search text is required.");

            using (var scope = new UnitOfWorkScope())
            {
                // Both sides are lowercased, so the match ignores case. For example, "smi" finds
                // LastName "Smith" and also any VisibleID containing "smi".
                var useSearchText = searchText.ToLower();
                return scope.DbContext.Patients
                                .Where(p => p.FirstName.ToLower().Contains(useSearchText) || p.LastName.ToLower().Contains(useSearchText) || p.VisibleID.ToLower().Contains(useSearchText));
            }
        }

        #endregion

        #region Referral Crud

        public IEnumerable<Referral> GetReferrals()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Referrals.ToList();
            }
        }
        public Referral GetReferralByReferralID(int referralID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Referrals.SingleOrDefault(p => p.ReferralID == referralID);
            }
        }

        #endregion

        #region Document CRUD

        public IEnumerable<Document> GetDocuments()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Documents.ToList();
            }
        }
        public Document GetDocumentByDocumentID(int documentID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Documents.SingleOrDefault(p => p.DocumentID == documentID);
            }
        }

        #endregion

        #region Specialty CRUD

        public IEnumerable<Specialty> GetSpecialties()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Specialties.ToList();
            }
        }
        /// <summary>
        /// Encodes the specialty visibility rule. The Variation must match, and then the user must
        /// be unrestricted, or the doctor covers all specialties, or the doctor is linked to this
        /// specialty.
        /// </summary>
        private bool IsSpecialtyVisibleToUser(Specialty s, string Variation, bool isUserRestrictedSiteUser, bool isAllSpecialties, User CurrentUser)
        {
            var doi=  (s.Variation == Variation) &&
                ((isUserRestrictedSiteUser == false) ||
                 isAllSpecialties ||
                ((s.Doctors.Any(sd => sd.User.UserID == CurrentUser.UserID))));
            return doi;
        }
        /// <summary>
        /// Returns top-level specialties visible to the user. That means specialties with no parent
        /// whose Variation equals the given one or is empty, subject to the same restriction rule
        /// as IsSpecialtyVisibleToUser.
        /// </summary>
        public IEnumerable<Specialty> GetRootSpecialties(string Variation, User CurrentUser)
        {
            using (var scope = new UnitOfWorkScope())
            {
                // A user with no doctor record keeps isAllSpecialties false. Such a user sees
                // specialties only when not restricted or when linked through Doctors.
                var doctorsInfo = scope.DbContext.Doctors.Where(d => d.User.UserID == CurrentUser.UserID).FirstOrDefault();
                var isUserRestrictedSiteUser = CurrentUser.RestrictedSpecialist;
                var isAllSpecialties = false;
                if (doctorsInfo != null)
                {
                    isAllSpecialties = doctorsInfo.isAllSpecialties;
                }
                // An empty Variation is normalized to null, so it matches specialties whose
                // Variation is null. Specialties with Variation "" are accepted by the separate
                // check below either way.
                if (String.IsNullOrEmpty(Variation))
                    Variation = null;
                // Loads every specialty into memory first, then filters, so ParentSpecialty and
                // Doctors are read per row. For example, a restricted user who is not
                // all-specialties sees root specialty X only if X.Doctors contains their UserID.
                return scope.DbContext.Specialties.ToList().Where(s => 
                s.ParentSpecialty ==null
                && ((s.Variation == Variation) 
                || (s.Variation == ""))
                && ((isUserRestrictedSiteUser==false)
                || isAllSpecialties
                || ((s.Doctors.Any(sd => sd.User.UserID == CurrentUser.UserID)))
                )).ToList();
            }
        }

        public Specialty GetSpecialtyBySpecialtyID(int specialtyID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Specialties.SingleOrDefault(p => p.SpecialtyID == specialtyID);
            }
        }
        #endregion
        #region Comment CRUD

        public IEnumerable<Comment> GetComments()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Comments.ToList();
            }
        }
        public Comment GetCommentByCommentID(int commentID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Comments.SingleOrDefault(p => p.CommentID == commentID);
            }
        }
        /// <summary>
        /// Creates the first version of a comment. The row is marked current, and both timestamps
        /// are set to the same instant.
        /// </summary>
        public void AddComment(Comment comment)
        {
            using (var scope = new UnitOfWorkScope())
            {
                comment.IsCurrent = true;
                comment.CreatedDt = comment.UpdatedDt = DateTime.Now;
                scope.DbContext.Add(comment);
                // The first save is needed so the database assigns CommentID before Key can copy
                // it.
                scope.SaveChanges();

                // Makes the original comment's Key equal its own ID. Every later version from
                // UpdateComment shares this Key, which ties the versions together.
                comment.Key = comment.CommentID;
                scope.SaveChanges();
            }
        }
        /// <summary>
        /// Appends a new version rather than editing in place. The caller passes a new Comment
        /// carrying the original's Key, and CreatedDt is left as supplied.
        /// </summary>
        public void UpdateComment(Comment comment)
        {
            // A Key of 0 means the comment never went through AddComment, so there would be no
            // version chain to attach to.
            if (comment.Key == 0)
                throw new ArgumentOutOfRangeException("comment.Key should be set to the original comment's Key value.");

            using (var scope = new UnitOfWorkScope())
            {
                // Every current version with this Key is demoted. This keeps exactly one current
                // row per Key, even if more than one had been marked current before.
                var currentComments = scope.DbContext.Comments
                                        .Where(c => c.IsCurrent == true && c.Key == comment.Key);
                foreach (var ec in currentComments)
                    ec.IsCurrent = false;

                comment.IsCurrent = true;
                comment.UpdatedDt = DateTime.Now;
                scope.DbContext.Add(comment);
                // Both the demotions and the insert go into this single save, so they are
                // committed together.
                scope.SaveChanges();
            }
        }

        #endregion

        #region Template CRUD

        public IEnumerable<Template> GetTemplates()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Templates.ToList();
            }
        }
        public Template GetTemplateByTemplateID(int templateID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Templates.SingleOrDefault(p => p.TemplateID == templateID);
            }
        }

        #endregion

        #region Consultation CRUD

        public IEnumerable<Consultation> GetConsultations()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Consultations.ToList();
            }
        }
        public Consultation GetConsultationByConsultationID(int consultationID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Consultations.SingleOrDefault(p => p.ConsultationID == consultationID);
            }
        }
        #endregion

        #region Address CRUD

        public IEnumerable<Address> GetAddresses()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Addresses.ToList();
            }
        }
        public Address GetAddressByAddressID(int addressID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Addresses.SingleOrDefault(p => p.AddressID == addressID);
            }
        }

        #endregion

        #region PhoneNumber CRUD

        public IEnumerable<PhoneNumber> GetPhoneNumbers()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.PhoneNumbers.ToList();
            }
        }
        public PhoneNumber GetPhoneNumberByPhoneNumberID(int phoneNumberID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.PhoneNumbers.SingleOrDefault(p => p.PhoneNumberID == phoneNumberID);
            }
        }

        #endregion

        #region DocumentType CRUD

        public IEnumerable<DocumentType> GetDocumentTypes()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.DocumentTypes.ToList();
            }
        }
        public DocumentType GetDocumentTypeByDocumentTypeID(int documentTypeID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.DocumentTypes.SingleOrDefault(p => p.DocumentTypeID == documentTypeID);
            }
        }
        /// <summary>
        /// Without a parentIDType, the lookup by name runs in the database and throws if two types
        /// share the name. With a parentIDType, the first match on both name and parent is taken.
        /// </summary>
        public DocumentType GetDocumentTypeByDocumentTypeName(string documentTypeName, string parentIDType = null)
        {
            using (var scope = new UnitOfWorkScope())
            {
                DocumentType dt = null;
                if (string.IsNullOrEmpty(parentIDType))
                {
                     dt = scope.DbContext.DocumentTypes.SingleOrDefault(p => p.Name == documentTypeName);
                }
                else
                {
                    // Loads all document types and filters in memory. Duplicates on the name and
                    // parent pair do not throw here, because FirstOrDefault is used.
                    var allDts =scope.DbContext.DocumentTypes.ToList();
                      dt= allDts.Where(dt1 => dt1.Name == documentTypeName && dt1.ParentIDType == parentIDType).FirstOrDefault();
                }

                return dt;
            }
        }

        /// <summary>
        /// Uses the same two-path lookup as the name variant, keyed on GUID instead. An empty
        /// parentIDType is treated like null.
        /// </summary>
        public DocumentType GetDocumentTypeByDocumentTypeGUID(string documentTypeGUID, string parentIDType = null)
        {
            using (var scope = new UnitOfWorkScope())
            {
                DocumentType dt = null;
                if (string.IsNullOrEmpty(parentIDType))
                {
                    dt = scope.DbContext.DocumentTypes.SingleOrDefault(p => p.GUID == documentTypeGUID);
                }
                else
                {
                    var allDts = scope.DbContext.DocumentTypes.ToList();
                    dt = allDts.Where(dt1 => dt1.GUID == documentTypeGUID && dt1.ParentIDType == parentIDType).FirstOrDefault();
                }

                return dt;
            }
        }

        #endregion

        #region Doctor CRUD

        public IEnumerable<Doctor> GetDoctors()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Doctors.ToList();
            }
        }
        public Doctor GetDoctorByDoctorID(int doctorID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Doctors.SingleOrDefault(p => p.DoctorID == doctorID);
            }
        }

        #endregion

        #region Race CRUD

        public IEnumerable<Race> GetRaces()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Races.ToList();
            }
        }
        public Race GetRaceByRaceID(int raceID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Races.SingleOrDefault(p => p.RaceID == raceID);
            }
        }

        #endregion

        #region Contact CRUD

        public IEnumerable<Contact> GetContacts()
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Contacts.ToList();
            }
        }
        public Contact GetContactByContactID(int contactID)
        {
            using (var scope = new UnitOfWorkScope())
            {
                return scope.DbContext.Contacts.SingleOrDefault(p => p.ContactID == contactID);
            }
        }

        #endregion
    }
}
