/*
 * Declares the data-access contract for users, sites, patients, referrals, documents, specialties,
 * comments and related lookup records. Most entity kinds have a method returning a whole sequence
 * and one fetching a single record by integer ID. A few add delete, search, name, token or role
 * lookups. The database context is a settable property, so it can be replaced after an
 * implementation is built.
 */
using SecondOpinion.DataModel;
using System;
using System.Collections.Generic;

namespace SecondOpinion
{
    public interface ISecondOpinionDal
    {

        ISecondOpinionDbContext DbContext
        {
            get;
            set;
        }

        void InitializeDatabase();

        IEnumerable<User> GetUsers();
        User GetUserByUserID(int userID);
        User GetUserByValidToken(string token);
        User GetUserByUserName(string userName);
        void DeleteUserByUserID(int userID);
        bool UserIsInRole(User user, String desiredRole);

        IEnumerable<Site> GetSites();
        Site GetSiteBySiteID(int siteID);
        /// <summary>
        /// Shares and community files can only be fetched by ID in this contract, with no matching
        /// list method.
        /// </summary>
        Share GetShareByShareID(int shareID);
        Site GetSiteBySiteNameAndPassword(String siteName, string sitePassword);
        void DeleteSiteBySiteID(int siteID);

        IEnumerable<Patient> GetPatients();
        Patient GetPatientByPatientID(int patientID);
        CommunityFile GetCommunityFileByCommunityFileID(int commFileID);
        void DeletePatientByPatientID(int patientID);
        /// <summary>
        /// Returns a sequence, so free-text search can yield zero or several patients.
        /// </summary>
        IEnumerable<Patient> SearchForPatient(string searchText);

        IEnumerable<Referral> GetReferrals();
        Referral GetReferralByReferralID(int referralID);

        IEnumerable<Document> GetDocuments();
        Document GetDocumentByDocumentID(int documentID);

        IEnumerable<Specialty> GetSpecialties();
        /// <summary>
        /// Unlike GetSpecialties, this lookup takes a variation string and the current User as
        /// inputs.
        /// </summary>
        IEnumerable<Specialty> GetRootSpecialties(String Variation, User CurrentUser);
        Specialty GetSpecialtyBySpecialtyID(int specialtyID);

        IEnumerable<Comment> GetComments();
        Comment GetCommentByCommentID(int commentID);
        /// <summary>
        /// Comments are the only entity here with add and update members.
        /// </summary>
        void AddComment(Comment comment);
        void UpdateComment(Comment comment);

        IEnumerable<Template> GetTemplates();
        Template GetTemplateByTemplateID(int templateID);

        IEnumerable<Consultation> GetConsultations();
        Consultation GetConsultationByConsultationID(int consultationID);

        IEnumerable<Address> GetAddresses();
        Address GetAddressByAddressID(int addressID);

        IEnumerable<PhoneNumber> GetPhoneNumbers();
        PhoneNumber GetPhoneNumberByPhoneNumberID(int phoneNumberID);

        IEnumerable<DocumentType> GetDocumentTypes();
        DocumentType GetDocumentTypeByDocumentTypeID(int documentTypeID);
        /// <summary>
        /// parentIDType is optional and defaults to null, so a lookup can pass the name alone. The
        /// GUID lookup below uses the same optional parameter.
        /// </summary>
        DocumentType GetDocumentTypeByDocumentTypeName(String documentTypeName, string parentIDType = null);
        DocumentType GetDocumentTypeByDocumentTypeGUID(String documentTypeGUID, string parentIDType = null);

        IEnumerable<Doctor> GetDoctors();
        Doctor GetDoctorByDoctorID(int doctorID);

        IEnumerable<Race> GetRaces();
        Race GetRaceByRaceID(int raceID);

        IEnumerable<Contact> GetContacts();
        Contact GetContactByContactID(int contactID);

    }

}
