/*
 * Seeds a newly recreated SecondOpinion database with sample data. The base Entity Framework
 * initializer drops and rebuilds the schema each time the context is initialized, then calls Seed.
 * Seed runs a fixed series of helpers that build an in-memory graph in memory: document types, a
 * specialty tree, races, users, a doctor, two site hierarchies with patients, referrals, documents
 * and comments, and templates. One SaveChanges call then persists the whole graph. The helpers
 * share state through private fields: objects built early are used by later steps, and three
 * counters assign phone, document and contact IDs across calls. Because of this sharing, and
 * because specialties are looked up by ID with DbSet.Find, the call order in Seed must be kept.
 */
using System;
using System.Data.Entity;

namespace SecondOpinion
{
    /// <summary>
    /// Fields and counters are never reset, so a second Seed call on the same instance would
    /// continue numbering from where the first one stopped.
    /// </summary>
    public class SecondOpinionDbInitializerOLD : DropCreateDatabaseAlways<SecondOpinionDbContext>
    {
        /// <summary>
        /// Document types created by SeedDocumentTypes and reused as the DocumentType of the
        /// documents seeded for patients 1 and 4. They are null until SeedDocumentTypes has run.
        /// </summary>
        private DocumentType _DocumentTypeImage;
        private DocumentType _DocumentTypeDemographicsInfo;
        private DocumentType _DocumentTypeConsultation;
        private DocumentType _DocumentTypeUploadfile;
        private DocumentType _DocumentTypeSOReferral;
        private DocumentType _DocumentTypeSOConsultation;

        /// <summary>
        /// Users created in SeedUsers and later linked by reference to sites, patients, referrals,
        /// documents and comments. Any step that reads them must run after SeedUsers.
        /// </summary>
        private User _User_serviceadmin, _User_supersiteadmin, _User_siteadmin, _User_siteuser, _User_siteuser2;
        /// <summary>
        /// Sites assigned in SeedSite_la, SeedSite_la_sub1 and SeedSite_ny. _Site_LA is the parent
        /// passed to both LA sub-site helpers.
        /// </summary>
        private Site _Site_LA, _Site_NY, _Site_LACounty;
        /// <summary>
        /// The only Doctor, which wraps _User_siteuser. It is added to the Doctors of both seeded
        /// referrals.
        /// </summary>
        private Doctor _Doctor1;

        /// <summary>
        /// Running ID counters shared across helpers. Each use post-increments, so the first value
        /// handed out is 1. Following the call order in Seed, phone IDs are 1–3 for the users, 4–5
        /// for patient 1, 6 for the Larry contact, 7–8 for patient 4 and 9 for the April contact.
        /// </summary>
        int _NextPhoneNumberID = 1;
        /// <summary>
        /// Document IDs run 1–4 for patient 1 (image1, image2, consultation, demographics) and 5–7
        /// for patient 4 (image1, consultation, demographics).
        /// </summary>
        int _NextDocumentID = 1;
        /// <summary>
        /// Only SeedSite_Contact draws from this counter: Larry gets 1 and April gets 2.
        /// </summary>
        int _NextContactID = 1;

        #region DropCreateDatabaseAlways
        /// <summary>
        /// Entity Framework calls this after dropping and recreating the database. One timestamp is
        /// captured and passed to every helper, so all seeded rows share identical CreatedDt and
        /// UpdatedDt values.
        /// </summary>
        protected override void Seed(SecondOpinionDbContext context)
        {
            DateTime dt = DateTime.Now;

            // Order matters here. Document types fill the fields used when documents are seeded.
            // Specialties must be in the context before SeedUsers and the referral helpers look
            // them up with Find(2), Find(6), Find(7), Find(8) and Find(10).
            SeedDocumentTypes(context, dt);
            SeedSpecialties(context, dt);
            SeedRaces(context, dt);
            // Users must exist before the site helpers run, because those helpers link users to
            // sites and use them as authors of patients, referrals, documents and comments.
            SeedUsers(context, dt);
            SeedSite_la(context, dt);
            SeedSite_ny(context, dt);
            SeedTemplates(context, dt);
            // Nothing is written to the database until this call, which persists the whole tracked
            // graph at once.
            context.SaveChanges();

            CreateStoredProcedures(context);
        }
        #endregion

        /// <summary>
        /// Builds three addresses, three phone numbers, five users and one doctor. serviceadmin
        /// owns addr1, addr2, phone1 and phone2. supersiteadmin owns addr3 and phone3. The other
        /// users get none. Site membership is added later by the site helpers.
        /// </summary>
        private void SeedUsers(SecondOpinionDbContext context, DateTime dt)
        {
            // Addresses and phones are first added to their own sets, then attached to users
            // through the users' collections below.
            Address addr1 = new Address
            {
                AddressID = 1,
                Street1 = "1000 Some St.",
                Street2 = "Ste 102",
                City = "Los Angeles",
                State = "CA",
                PostalCode = "92806-1234",
                Country = "US",
                AddressType = "Work",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.Addresses.Add(addr1);

            Address addr2 = new Address
            {
                AddressID = 2,
                Street1 = "2000 Home St.",
                Street2 = "Apt C",
                City = "Los Angeles",
                State = "CA",
                PostalCode = "92803",
                Country = "US",
                AddressType = "Home",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.Addresses.Add(addr2);

            Address addr3 = new Address
            {
                AddressID = 3,
                Street1 = "1001 Some St.",
                Street2 = "Ste 200",
                City = "Los Angeles",
                State = "CA",
                PostalCode = "92806-1234",
                Country = "US",
                AddressType = "Work",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.Addresses.Add(addr3);

            // Phone IDs come from the shared counter, giving 1, 2 and 3 here because SeedUsers is
            // the first helper that creates phones.
            PhoneNumber phone1 = new PhoneNumber
            {
                PhoneNumberID = _NextPhoneNumberID++,
                Number = "310-333-1000",
		        PhoneNumberType = "Home",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.PhoneNumbers.Add(phone1);

            PhoneNumber phone2 = new PhoneNumber
            {
                PhoneNumberID = _NextPhoneNumberID++,
                Number = "310-333-2000",
		        PhoneNumberType = "Work",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.PhoneNumbers.Add(phone2);

            PhoneNumber phone3 = new PhoneNumber
            {
                PhoneNumberID = _NextPhoneNumberID++,
                Number = "310-444-3000",
                PhoneNumberType = "Work",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.PhoneNumbers.Add(phone3);

            // Only the service admin sets the external-system URL, username and password
            // properties; the other users leave them unset. It is never added to any site's Users.
            _User_serviceadmin = new User
            {
                UserID = 1,
                Email = "admin@medreview.example",
                UserName = "admin@medreview.example",
                PasswordSalt = "admin",
                Password = "7BC0EA067760E468742ADE15E6D2ABBD5D2F4886",
                FirstName = "Sample",
                LastName = "ServiceAdmin",
                OEMRURL = "http://emr.medreview.example",
                OEMRUsername = "emruser",
                OEMRPassword = "<emr-password>",
                ZimbraURL = "https://zimbra.medreview.example",
                ZimbraUsername = "test1@zimbra.medreview.example",
                ZimbraPassword = "<zimbra-password>",
                Roles = "serviceadmin",
                Status = "Active",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            // Address and phone ownership is set through the user's collections. The same objects
            // were already added to their sets above.
            _User_serviceadmin.Addresses.Add(addr1);
            _User_serviceadmin.Addresses.Add(addr2);
            _User_serviceadmin.PhoneNumbers.Add(phone1);
            _User_serviceadmin.PhoneNumbers.Add(phone2);
            context.Users.Add(_User_serviceadmin);

            // Later linked to LA, LA County and NY, which makes it the only seeded user present in
            // both top-level site trees. It authors patient 3 and two of the three comments.
            _User_supersiteadmin = new User
            {
                UserID = 1,
                Email = "superadmin@medreview.example",
                UserName = "superadmin@medreview.example",
                PasswordSalt = "doctor",
                Password = "76BB931E9ECB12781D121F488355BCC9C4C547E2",
                FirstName = "Sample",
                LastName = "SuperAdmin",
                Roles = "supersiteadmin",
                Status = "Active",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            _User_supersiteadmin.Addresses.Add(addr3);
            _User_supersiteadmin.PhoneNumbers.Add(phone3);
            context.Users.Add(_User_supersiteadmin);

            // Shares salt and hash values with both siteuser accounts. It belongs to LA and LA
            // County and is the Author of both referrals, every seeded document and the first
            // comment.
            _User_siteadmin = new User
            {
                UserID = 1,
                Email = "siteadmin@medreview.example",
                UserName = "siteadmin@medreview.example",
                PasswordSalt = "nurse",
                Password = "150DFB0A03078E7BA7189D4DD94AC1B6D07107F8",
                FirstName = "Sample",
                LastName = "SiteAdmin",
                Roles = "siteadmin",
                Status = "Active",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.Users.Add(_User_siteadmin);

            // Every permission flag and Specialist are true here. siteuser2 below sets only
            // ViewAttr and CreateAttr, so the seed has one fully privileged site user and one
            // limited one.
            _User_siteuser = new User
            {
                UserID = 1,
                Email = "siteuser@medreview.example",
                UserName = "siteuser@medreview.example",
                PasswordSalt = "nurse",
                Password = "150DFB0A03078E7BA7189D4DD94AC1B6D07107F8",
                FirstName = "Sample",
                LastName = "SiteUser",
                Roles = "siteuser",
                Status = "Active",
                CreatedDt = dt,
                UpdatedDt = dt,
                ViewAttr = true,
                CreateAttr = true,
                ModifyAttr = true,
                LockAttr = true,
                Specialist = true,
            };
            context.Users.Add(_User_siteuser);

            // The doctor record points at _User_siteuser, the seeded user with Specialist set to
            // true.
            _Doctor1 = new Doctor
            {
                DoctorID = 1,
                User = _User_siteuser,
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            // Find also resolves entities that have been added but not yet saved, so this depends
            // on SeedSpecialties having run first. Since SpecialtyID is the list index plus one,
            // IDs 2, 6 and 10 are Cardiology, Dermatology and General Practice.
            _Doctor1.Specialties.Add(context.Specialties.Find(2));
            _Doctor1.Specialties.Add(context.Specialties.Find(6));
            _Doctor1.Specialties.Add(context.Specialties.Find(10));
            context.Doctors.Add(_Doctor1);

            // Linked only to the NY site, and the Author of patient 2.
            _User_siteuser2 = new User
            {
                UserID = 1,
                Email = "siteuser2@medreview.example",
                UserName = "siteuser2@medreview.example",
                PasswordSalt = "nurse",
                Password = "150DFB0A03078E7BA7189D4DD94AC1B6D07107F8",
                FirstName = "Sample",
                LastName = "SiteUser2",
                Roles = "siteuser",
                Status = "Active",
                CreatedDt = dt,
                UpdatedDt = dt,
                ViewAttr = true,
                CreateAttr = true,
                ModifyAttr = false,
                LockAttr = false,
                Specialist = false,
            };
            context.Users.Add(_User_siteuser2);
        }

        /// <summary>
        /// Builds the LA site with its primary contact and address and links three users to it. It
        /// then seeds three patients, one extra contact and two child sites, in that order. The
        /// order decides which counter values each entity receives.
        /// </summary>
        private void SeedSite_la(SecondOpinionDbContext context, DateTime dt)
        {
            // contact1 becomes the site's PrimaryContact. The extra contact from SeedSite_Contact
            // goes into AdditionalContacts instead.
            Contact contact1 = new Contact
            {
                ContactID = 1,
                FirstName = "s1first",
                LastName = "s1last",
                Email = "joe@la.example",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.Contacts.Add(contact1);

            // This address is attached only through the site's Address property; it is not passed
            // to context.Addresses.Add.
            Address address1 = new Address
            {
                AddressID = 1,
                Street1 = "Street",
                Street2 = "Unit C",
                City = "Los Angeles",
                State = "CA",
                PostalCode = "90505",
                CreatedDt = dt,
                UpdatedDt = dt,
            };

            // Of all seeded sites, only LA sets PrimaryContact, Address, Website, Description and
            // SOClientSiteID. Its Description embeds a CRLF line break.
            _Site_LA = new Site
            {
                SiteID = 1,
                Name = "Los Angeles",
                Password = "1234",
                Description = "Los Angeles is a big city.\r\nIt has lots of people.",
                Status = "Active",
                Website = "http://www.lasite.example",
                PhoneNumber = "(310)555-1000",
                CreatedDt = dt,
                UpdatedDt = dt,
                PrimaryContact = contact1,
                Address = address1,
                SOClientSiteID = "D9900001",
            };
            context.Sites.Add(_Site_LA);

            // Both sides of each many-to-many user–site link are set, so the in-memory graph reads
            // the same from either side before SaveChanges runs.
            _Site_LA.Users.Add(_User_supersiteadmin);
            _User_supersiteadmin.Sites.Add(_Site_LA);
            _Site_LA.Users.Add(_User_siteadmin);
            _User_siteadmin.Sites.Add(_Site_LA);
            _Site_LA.Users.Add(_User_siteuser);
            _User_siteuser.Sites.Add(_Site_LA);

            // Only patient 1 gets documents and comments here; patients 2 and 3 have none.
            SeedSite_la_patient1(context, dt, _Site_LA);
            SeedSite_la_patient2(context, dt, _Site_LA);
            SeedSite_la_patient3(context, dt, _Site_LA);
            // Runs after the three patients, so Larry's phone takes ID 6, after patient 1's phones
            // 4 and 5.
            SeedSite_Contact(context, dt, _Site_LA, "Larry", "Smith", "larry@lastie.example", "Sample contact");
            SeedSite_la_sub1(context, dt, _Site_LA);
            SeedSite_la_sub2(context, dt, _Site_LA);
        }

        /// <summary>
        /// Adds one contact with a single work phone to the given site's AdditionalContacts. Each
        /// call takes the next contact and phone IDs from the shared counters. Every contact gets
        /// the same phone number string; only the names, email and description change.
        /// </summary>
        private void SeedSite_Contact(SecondOpinionDbContext context, DateTime dt, Site site, string firstName, string lastName, string email, string description)
        {
            Contact contact = new Contact
            {
                ContactID = _NextContactID++,
                FirstName = firstName,
                LastName = lastName,
                Email = email,
                Description = description,
                PhoneNumbers = new PhoneNumber[]
                {
                    new PhoneNumber
                    {
                        PhoneNumberID = _NextPhoneNumberID++,
                        Number = "310-555-1000",
		                PhoneNumberType = "Work",
                        CreatedDt = dt,
                        UpdatedDt = dt,
                    },
                },
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.Contacts.Add(contact);

            // Adding the contact to the site's collection is what ties it to the site.
            // context.Contacts.Add on its own sets no relationship.
            site.AdditionalContacts.Add(contact);
        }

        /// <summary>
        /// Patient 1 is authored by siteuser and is locked with LockedBy set. It is the only
        /// patient with a SOClientFolderID and the only one given two images and a comment thread.
        /// </summary>
        private void SeedSite_la_patient1(SecondOpinionDbContext context, DateTime dt, Site site)
        {
            Patient patient1 = new Patient
            {
                PatientID = 1,
                VisibleID = "PAT-1",
                FirstName = "John",
                LastName = "Doe",
                DateOfBirth = new DateTime(1980, 10, 3),
                Gender = "Male",
                VSeeUser = "sampleuser@telehealth.example",
                CreatedDt = dt,
                UpdatedDt = dt,
                Site = site,
                Author = _User_siteuser,
                Locked = true,
                LockedBy = 1,
                SOClientFolderID = "SOS000012000040100442350",
            };
            context.Patients.Add(patient1);

            // Patient.Site is already set in the initializer. Adding the patient to site.Patients
            // as well keeps the collection side in step before saving.
            site.Patients.Add(patient1);

            SeedPatient1_Documents(context, dt, patient1);
        }

        /// <summary>
        /// Patient 2 is the only unlocked patient, leaves LockedBy unset and gets no documents.
        /// </summary>
        private void SeedSite_la_patient2(SecondOpinionDbContext context, DateTime dt, Site site)
        {
            Patient patient2 = new Patient
            {
                PatientID = 1,
                VisibleID = "PAT-2",
                FirstName = "Joanna",
                LastName = "Smith",
                DateOfBirth = new DateTime(1984, 9, 13),
                Gender = "Female",
                VSeeUser = "sampleuser@telehealth.example",
                CreatedDt = dt,
                UpdatedDt = dt,
                Site = site,
                Author = _User_siteuser2,
                Locked = false,
            };
            context.Patients.Add(patient2);

            site.Patients.Add(patient2);
        }

        /// <summary>
        /// Patient 3 is authored by supersiteadmin, is locked and gets no documents.
        /// </summary>
        private void SeedSite_la_patient3(SecondOpinionDbContext context, DateTime dt, Site site)
        {
            Patient patient3 = new Patient
            {
                PatientID = 1,
                VisibleID = "PAT-3",
                FirstName = "Sam",
                LastName = "Small",
                DateOfBirth = new DateTime(1990, 10, 21),
                Gender = "Male",
                VSeeUser = "sampleuser@telehealth.example",
                CreatedDt = dt,
                UpdatedDt = dt,
                Site = site,
                Author = _User_supersiteadmin,
                Locked = true,
                LockedBy = 1,
            };
            context.Patients.Add(patient3);

            site.Patients.Add(patient3);
        }

        /// <summary>
        /// Creates LA County as a child of the given site and links supersiteadmin and siteadmin to
        /// it. It then seeds patient 4 and one contact there.
        /// </summary>
        private void SeedSite_la_sub1(SecondOpinionDbContext context, DateTime dt, Site parentSite)
        {
            _Site_LACounty = new Site
            {
                SiteID = 1,
                Name = "Los Angeles County",
                Password = "1234",
                Status = "Active",
                CreatedDt = dt,
                UpdatedDt = dt,
                ParentSite = parentSite,
            };
            // LA County enters the context only through parentSite.Sites, not through a direct
            // context.Sites.Add as the other sites do.
            parentSite.Sites.Add(_Site_LACounty);

            _Site_LACounty.Users.Add(_User_supersiteadmin);
            _User_supersiteadmin.Sites.Add(_Site_LACounty);
            _Site_LACounty.Users.Add(_User_siteadmin);
            _User_siteadmin.Sites.Add(_Site_LACounty);

            // Patient 4 is seeded before the April contact, so its phones take IDs 7 and 8 and
            // April's phone takes 9.
            SeedSite_la_sub1_patient4(context, dt, _Site_LACounty);
            SeedSite_Contact(context, dt, _Site_LACounty, "April", "Adams", "april@lacounty.example", "Sample LA County Contact");
        }

        /// <summary>
        /// Patient 4 belongs to the LA County sub-site, so its referral and documents sit one level
        /// below LA in the site tree.
        /// </summary>
        private void SeedSite_la_sub1_patient4(SecondOpinionDbContext context, DateTime dt, Site site)
        {
            Patient patient4 = new Patient
            {
                PatientID = 1,
                VisibleID = "PAT-4",
                FirstName = "April",
                LastName = "Class",
                DateOfBirth = new DateTime(1987, 10, 5),
                Gender = "Male",
                VSeeUser = "sampleuser@telehealth.example",
                CreatedDt = dt,
                UpdatedDt = dt,
                Site = site,
                Author = _User_siteuser,
                Locked = true,
                LockedBy = 1,
            };
            context.Patients.Add(patient4);

            site.Patients.Add(patient4);

            SeedPatient4_Documents(context, dt, patient4);
        }

        /// <summary>
        /// LA General is a bare sub-site with no users, patients or contacts. It only gives LA a
        /// second child.
        /// </summary>
        private void SeedSite_la_sub2(SecondOpinionDbContext context, DateTime dt, Site parentSite)
        {
            Site siteLAGeneral = new Site
            {
                SiteID = 1,
                Name = "Los Angeles General",
                Password = "1234",
                Status = "Active",
                CreatedDt = dt,
                UpdatedDt = dt,
                ParentSite = parentSite,
            };
            context.Sites.Add(siteLAGeneral);

            parentSite.Sites.Add(siteLAGeneral);
        }

        /// <summary>
        /// NY is a second top-level site with no ParentSite, two users and one child site. Unlike
        /// LA, it has no contact, address or patients.
        /// </summary>
        private void SeedSite_ny(SecondOpinionDbContext context, DateTime dt)
        {
            _Site_NY = new Site
            {
                SiteID = 2,
                Name = "New York",
                Password = "1234",
                Status = "Active",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.Sites.Add(_Site_NY);

            _Site_NY.Users.Add(_User_supersiteadmin);
            _User_supersiteadmin.Sites.Add(_Site_NY);
            _Site_NY.Users.Add(_User_siteuser2);
            _User_siteuser2.Sites.Add(_Site_NY);

            SeedSite_ny_sub1(context, dt, _Site_NY);
        }

        /// <summary>
        /// NY General is a bare child site with nothing linked to it.
        /// </summary>
        private void SeedSite_ny_sub1(SecondOpinionDbContext context, DateTime dt, Site parentSite)
        {

            Site siteNYGeneral = new Site
            {
                SiteID = 1,
                Name = "New York General",
                Password = "1234",
                Status = "Active",
                CreatedDt = dt,
                UpdatedDt = dt,
                ParentSite = parentSite,
            };
            context.Sites.Add(siteNYGeneral);

            parentSite.Sites.Add(siteNYGeneral);
        }

        /// <summary>
        /// Creates one referral for the patient and four documents. Two images and a consultation
        /// are tied to the referral; a demographics document is tied only to the patient. The
        /// consultation document also gets a Consultation row, and image1 gets the comment thread.
        /// </summary>
        private void SeedPatient1_Documents(SecondOpinionDbContext context, DateTime dt, Patient patient)
        {
            // Specialty 6 is Dermatology and sub-specialty 7 is Dermatopathology, one of its
            // tab-indented children in the specialty list. The pair therefore matches the
            // parent-child tree built by AddSpecialties.
            Referral referral1 = new Referral
            {
                ReferralID = 1,
                Specialty = context.Specialties.Find(6),
                SubSpecialty = context.Specialties.Find(7),
                Summary = "Sample referral summary",
                Body = "<p><b>Relevant History:</b></p><ul><li>Something you should know about is...</li></ul><hr><p><b>Relevant Physical Findings:</b></p><ul><li>I found that...</li></ul><hr><p><b>Relevant Laboratory and/or Diagnostic Test Results:</b></p><ul><li>Lab work and test results were...</li></ul><hr><p><b></b><b>Additional Information / Comments:</b></p><ul><li>Additional Info and/or Comments...</li></ul><hr><p><b>Specific Questions:</b></p><ol><li>Question 1</li><li>Question 2</li></ol>",
                Urgency = 2,
                Patient = patient,
                Author = _User_siteadmin,
                CreatedDt = dt,
                UpdatedDt = dt,
                Locked = true,
                LockedBy = 1,
            };
            // The referral is assigned to the only seeded doctor.
            referral1.Doctors.Add(_Doctor1);
            context.Referrals.Add(referral1);

            // image1 and image2 differ only in file name, description and tags, and both hang off
            // referral1.
            Document image1 = new Document
            {
                DocumentID = _NextDocumentID++,
                FileName = "image1.jpg",
                Description = "image1.jpg",
                CreatedDt = dt,
                UpdatedDt = dt,
                Tags = "tag1,tag2",
                Patient = patient,
                Referral = referral1,
                Author = _User_siteadmin,
                DocumentType = _DocumentTypeImage,
            };
            context.Documents.Add(image1);

            Document image2 = new Document
            {
                DocumentID = _NextDocumentID++,
                FileName = "image2.jpg",
                Description = "image2.jpg",
                CreatedDt = dt,
                UpdatedDt = dt,
                Tags = "taga,tabb",
                Patient = patient,
                Referral = referral1,
                Author = _User_siteadmin,
                DocumentType = _DocumentTypeImage,
            };
            context.Documents.Add(image2);

            Document doc1 = new Document
            {
                DocumentID = _NextDocumentID++,
                FileName = "Consultation",
                Description = "Consultation",
                CreatedDt = dt,
                UpdatedDt = dt,
                Tags = "consult",
                Patient = patient,
                Referral = referral1,
                Author = _User_siteadmin,
                DocumentType = _DocumentTypeConsultation,
            };
            context.Documents.Add(doc1);

            // The Consultation holds the body text and points at doc1, the Document row that
            // carries the patient, referral and author.
            Consultation consultation1 = new Consultation
            {
                ConsultationID = 1,
                Document = doc1,
                Body = "Sample consultation",
                CreatedDt = dt,
                UpdatedDt = dt,
                Locked = true,
                LockedBy = 1,
            };
            context.Consultations.Add(consultation1);

            Document demographics = new Document
            {
                DocumentID = _NextDocumentID++,
                FileName = "Demographics",
                Description = "Demographics",
                CreatedDt = dt,
                UpdatedDt = dt,
                Tags = "demographics",
                Patient = patient,
                Author = _User_siteadmin,
                DocumentType = _DocumentTypeDemographicsInfo,
            };
            context.Documents.Add(demographics);

            Address patient1_addr1 = new Address
            {
                AddressID = 1,
                Street1 = "1234 Someplace",
                Street2 = String.Empty,
                City = "Los Angeles",
                State = "CA",
                PostalCode = "90210",
                Country = "USA",
                AddressType = "Home",
                CreatedDt = dt,
                UpdatedDt = dt,
            };

            Address patient1_addr2 = new Address
            {
                AddressID = 1,
                Street1 = "555 Some Otherplace",
                Street2 = String.Empty,
                City = "Santa Monica",
                State = "CA",
                PostalCode = "90200",
                Country = "USA",
                AddressType = "Work",
                CreatedDt = dt,
                UpdatedDt = dt,
            };

            PhoneNumber patient1_phone1 = new PhoneNumber
            {
                PhoneNumberID = _NextPhoneNumberID++,
                Number = "310-555-1000",
                PhoneNumberType = "Mobile",
                CreatedDt = dt,
                UpdatedDt = dt,
            };

            PhoneNumber patient1_phone2 = new PhoneNumber
            {
                PhoneNumberID = _NextPhoneNumberID++,
                Number = "310-555-2000",
                PhoneNumberType = "Work",
                CreatedDt = dt,
                UpdatedDt = dt,
            };

            // Only image1 receives comments; the other documents here get none.
            SeedPatient1Document1_Comments(context, dt, image1);
        }

        /// <summary>
        /// Follows the patient 1 seeding, with these differences: one image instead of two, urgency
        /// 1 instead of 2, sub-specialty 8 (Pediatric Dermatology, also a child of Dermatology) and
        /// an unlocked consultation.
        /// </summary>
        private void SeedPatient4_Documents(SecondOpinionDbContext context, DateTime dt, Patient patient)
        {
            Referral referral1 = new Referral
            {
                ReferralID = 1,
                Specialty = context.Specialties.Find(6),
                SubSpecialty = context.Specialties.Find(8),
                Summary = "Sample referral summary",
                Body = "<p><b>More Relevant History:</b></p><ul><li>Blah</li></ul>",
                Urgency = 1,
                Patient = patient,
                Author = _User_siteadmin,
                CreatedDt = dt,
                UpdatedDt = dt,
                Locked = true,
                LockedBy = 1,
            };
            referral1.Doctors.Add(_Doctor1);
            context.Referrals.Add(referral1);

            Document image1 = new Document
            {
                DocumentID = _NextDocumentID++,
                FileName = "image1.jpg",
                Description = "image1.jpg",
                CreatedDt = dt,
                UpdatedDt = dt,
                Tags = "tag4",
                Patient = patient,
                Referral = referral1,
                Author = _User_siteadmin,
                DocumentType = _DocumentTypeImage,
            };
            context.Documents.Add(image1);

            Document doc1 = new Document
            {
                DocumentID = _NextDocumentID++,
                FileName = "Consultation",
                Description = "Consultation",
                CreatedDt = dt,
                UpdatedDt = dt,
                Tags = "consult",
                Patient = patient,
                Referral = referral1,
                Author = _User_siteadmin,
                DocumentType = _DocumentTypeConsultation,
            };
            context.Documents.Add(doc1);

            // This consultation is left unlocked with no LockedBy, unlike patient 1's.
            Consultation consultation1 = new Consultation
            {
                ConsultationID = 1,
                Document = doc1,
                Body = "Sample consultation",
                CreatedDt = dt,
                UpdatedDt = dt,
                Locked = false,
            };
            context.Consultations.Add(consultation1);

            Document demographics = new Document
            {
                DocumentID = _NextDocumentID++,
                FileName = "Demographics",
                Description = "Demographics",
                CreatedDt = dt,
                UpdatedDt = dt,
                Tags = "demographics",
                Patient = patient,
                Author = _User_siteadmin,
                DocumentType = _DocumentTypeDemographicsInfo,
            };
            context.Documents.Add(demographics);

            Address patient1_addr1 = new Address
            {
                AddressID = 1,
                Street1 = "1234 Otherstreet",
                Street2 = String.Empty,
                City = "Anaheim",
                State = "CA",
                PostalCode = "92806",
                Country = "USA",
                AddressType = "Home",
                CreatedDt = dt,
                UpdatedDt = dt,
            };

            Address patient1_addr2 = new Address
            {
                AddressID = 1,
                Street1 = "432 Long Street",
                Street2 = String.Empty,
                City = "Belflower",
                State = "CA",
                PostalCode = "90300",
                Country = "USA",
                AddressType = "Work",
                CreatedDt = dt,
                UpdatedDt = dt,
            };

            PhoneNumber patient1_phone1 = new PhoneNumber
            {
                PhoneNumberID = _NextPhoneNumberID++,
                Number = "310-444-1000",
                PhoneNumberType = "Mobile",
                CreatedDt = dt,
                UpdatedDt = dt,
            };

            PhoneNumber patient1_phone2 = new PhoneNumber
            {
                PhoneNumberID = _NextPhoneNumberID++,
                Number = "310-444-2000",
                PhoneNumberType = "Work",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
        }

        /// <summary>
        /// Adds three comments to the given document. ParentKey links a comment to another
        /// comment's Key. Comments 1 and 3 use ParentKey 0. Comment 2 uses ParentKey 1, which is
        /// comment 1's Key and makes it a reply to comment 1. All three are marked IsCurrent.
        /// </summary>
        private void SeedPatient1Document1_Comments(SecondOpinionDbContext context, DateTime dt, Document document)
        {
            Comment comment1 = new Comment
            {
                CommentID = 1,
                Key = 1,
                ParentKey = 0,
                Content = "This is a sample comment associated with image1.jpg. lorem ipsum dolor sit amet, consectetur adipisicing elit, sed do eiusmod tempor incididunt ut labore et dolore magna aliqua. Ut enim ad minim veniam, quis nostrud exercitation ullamco laboris nisi ut aliquip ex ea commodo consequat. Duis aute irure dolor in reprehenderit in voluptate velit esse cillum dolore eu fugiat nulla pariatur. Excepteur sint occaecat cupidatat non proident, sunt in culpa qui officia deserunt mollit anim id est laborum.",
                CreatedDt = dt,
                UpdatedDt = dt,
                Author = _User_siteadmin,
                IsCurrent = true,
            };
            // Each comment is added both to context.Comments and to document.Comments. The second
            // call is what ties it to the document.
            context.Comments.Add(comment1);
            document.Comments.Add(comment1);

            Comment comment2 = new Comment
            {
                CommentID = 2,
                Key = 2,
                ParentKey = 1,
                Content = "This is a reply to the first comment. lorem ipsum dolor sit amet, consectetur adipisicing elit, sed do eiusmod tempor incididunt ut labore et dolore magna aliqua. Ut enim ad minim veniam, quis nostrud exercitation ullamco laboris nisi ut aliquip ex ea commodo consequat. Duis aute irure dolor in reprehenderit in voluptate velit esse cillum dolore eu fugiat nulla pariatur. Excepteur sint occaecat cupidatat non proident, sunt in culpa qui officia deserunt mollit anim id est laborum.",
                CreatedDt = dt,
                UpdatedDt = dt,
                Author = _User_supersiteadmin,
                IsCurrent = true,
            };
            context.Comments.Add(comment2);
            document.Comments.Add(comment2);

            Comment comment3 = new Comment
            {
                CommentID = 3,
                Key = 3,
                ParentKey = 0,
                Content = "This is another comment. lorem ipsum dolor sit amet, consectetur adipisicing elit, sed do eiusmod tempor incididunt ut labore et dolore magna aliqua. Ut enim ad minim veniam, quis nostrud exercitation ullamco laboris nisi ut aliquip ex ea commodo consequat. Duis aute irure dolor in reprehenderit in voluptate velit esse cillum dolore eu fugiat nulla pariatur. Excepteur sint occaecat cupidatat non proident, sunt in culpa qui officia deserunt mollit anim id est laborum.",
                CreatedDt = dt,
                UpdatedDt = dt,
                Author = _User_supersiteadmin,
                IsCurrent = true,
            };
            context.Comments.Add(comment3);
            document.Comments.Add(comment3);
        }

        /// <summary>
        /// Creates seven document types, each with a ParentIDType of Patient or Referral. Documents
        /// seeded later follow it: Image and Consultation documents set Referral, while
        /// Demographics documents set only Patient.
        /// </summary>
        private void SeedDocumentTypes(SecondOpinionDbContext context, DateTime dt)
        {
            // The Referral type is kept only in a local variable, so no seeded document uses it.
            DocumentType dt1 = new DocumentType
            {
                DocumentTypeID = 1,
                Name = "Referral",
                LargeIcon = "review-128.png",
                ViewPageName = "referral-form.aspx",
                ViewControlName = "ReferralForm.ascx",
                ParentIDType = "Patient",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.DocumentTypes.Add(dt1);

            _DocumentTypeImage = new DocumentType
            {
                DocumentTypeID = 1,
                Name = "Image",
                LargeIcon = String.Empty,
                ViewPageName = "image-form.aspx",
                ViewControlName = "ViewImage.ascx",
                ParentIDType = "Referral",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.DocumentTypes.Add(_DocumentTypeImage);

            _DocumentTypeDemographicsInfo = new DocumentType
            {
                DocumentTypeID = 1,
                Name = "Demographics",
                LargeIcon = "document-128.png",
                ViewPageName = "demographics-form.aspx",
                ViewControlName = "DemographicsForm.ascx",
                ParentIDType = "Patient",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.DocumentTypes.Add(_DocumentTypeDemographicsInfo);

            _DocumentTypeConsultation = new DocumentType
            {
                DocumentTypeID = 1,
                Name = "Consultation",
                LargeIcon = "doctor-128.png",
                ViewPageName = "consultation-form.aspx",
                ViewControlName = "ConsultationForm.ascx",
                ParentIDType = "Referral",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.DocumentTypes.Add(_DocumentTypeConsultation);

            // The two upload types share page and control names and differ only in Name and
            // ParentIDType.
            _DocumentTypeUploadfile = new DocumentType
            {
                DocumentTypeID = 1,
                Name = "Upload File to Referral",
                LargeIcon = "",
                ViewPageName = "uploadfile-form.aspx",
                ViewControlName = "ViewOther.ascx",
                ParentIDType = "Referral",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.DocumentTypes.Add(_DocumentTypeUploadfile);

            _DocumentTypeUploadfile = new DocumentType
            {
                DocumentTypeID = 1,
                Name = "Upload File to Patient",
                LargeIcon = "",
                ViewPageName = "uploadfile-form.aspx",
                ViewControlName = "ViewOther.ascx",
                ParentIDType = "Patient",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.DocumentTypes.Add(_DocumentTypeUploadfile);

            _DocumentTypeSOReferral = new DocumentType
            {
                DocumentTypeID = 1,
                Name = "SO Referral",
                LargeIcon = "",
                ViewPageName = "soreferral-form.aspx",
                ViewControlName = "SOReferral.ascx",
                ParentIDType = "Referral",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.DocumentTypes.Add(_DocumentTypeSOReferral);

            _DocumentTypeSOConsultation = new DocumentType
            {
                DocumentTypeID = 1,
                Name = "SO Consultation",
                LargeIcon = "",
                ViewPageName = "soconsultation-form.aspx",
                ViewControlName = "SOConsultation.ascx",
                ParentIDType = "Referral",
                CreatedDt = dt,
                UpdatedDt = dt,
            };
            context.DocumentTypes.Add(_DocumentTypeSOConsultation);
        }

        /// <summary>
        /// Three templates whose Body is the same HTML outline used as patient 1's referral Body;
        /// only Name differs. All three are constructed first and then added together.
        /// </summary>
        private void SeedTemplates(SecondOpinionDbContext context, DateTime dt)
        {
            Template template_referral1 = new Template
            {
                TemplateID = 1,
                Name = "Referral 1",
                CreatedDt = dt,
                UpdatedDt = dt,
                Body = "<p><b>Relevant History:</b></p><ul><li>Something you should know about is...</li></ul><hr><p><b>Relevant Physical Findings:</b></p><ul><li>I found that...</li></ul><hr><p><b>Relevant Laboratory and/or Diagnostic Test Results:</b></p><ul><li>Lab work and test results were...</li></ul><hr><p><b></b><b>Additional Information / Comments:</b></p><ul><li>Additional Info and/or Comments...</li></ul><hr><p><b>Specific Questions:</b></p><ol><li>Question 1</li><li>Question 2</li></ol>",
            };
            Template template_referral2 = new Template
            {
                TemplateID = 1,
                Name = "Referral 2",
                CreatedDt = dt,
                UpdatedDt = dt,
                Body = "<p><b>Relevant History:</b></p><ul><li>Something you should know about is...</li></ul><hr><p><b>Relevant Physical Findings:</b></p><ul><li>I found that...</li></ul><hr><p><b>Relevant Laboratory and/or Diagnostic Test Results:</b></p><ul><li>Lab work and test results were...</li></ul><hr><p><b></b><b>Additional Information / Comments:</b></p><ul><li>Additional Info and/or Comments...</li></ul><hr><p><b>Specific Questions:</b></p><ol><li>Question 1</li><li>Question 2</li></ol>",
            };
            Template template_referral3 = new Template
            {
                TemplateID = 1,
                Name = "Referral 3",
                CreatedDt = dt,
                UpdatedDt = dt,
                Body = "<p><b>Relevant History:</b></p><ul><li>Something you should know about is...</li></ul><hr><p><b>Relevant Physical Findings:</b></p><ul><li>I found that...</li></ul><hr><p><b>Relevant Laboratory and/or Diagnostic Test Results:</b></p><ul><li>Lab work and test results were...</li></ul><hr><p><b></b><b>Additional Information / Comments:</b></p><ul><li>Additional Info and/or Comments...</li></ul><hr><p><b>Specific Questions:</b></p><ol><li>Question 1</li><li>Question 2</li></ol>",
            };
            context.Templates.Add(template_referral1);
            context.Templates.Add(template_referral2);
            context.Templates.Add(template_referral3);
        }

        /// <summary>
        /// Builds the specialty tree from a text list with one specialty per line, where leading
        /// tab characters mark depth. A line with no tab is top-level; a line with one tab is a
        /// child of the nearest untabbed line above it.
        /// </summary>
        private void SeedSpecialties(SecondOpinionDbContext context, DateTime dt)
        {
            String specialtiesString =
                "Behavior Health\r\n" +
                "Cardiology\r\n" +
                "\tAdvanced Heart Failure\r\n" +
                "\tCardiovascular Disease\r\n" +
                "\tClinical Cardiac Electrophysiology\r\n" +
                "Dermatology\r\n" +
                "\tDermatopathology\r\n" +
                "\tPediatric Dermatology \r\n" +
                "Forensics\r\n" +
                "General Practice\r\n" +
                "Gynecology\r\n" +
                "Infectious Diseases\r\n" +
                "Neurology\r\n" +
                "Obstetrics\r\n" +
                "Oncology\r\n" +
                "Ophthalmology\r\n" +
                "Orthopedic\r\n" +
                "Other\r\n" +
                "Pediatrics\r\n" +
                "Podiatry\r\n" +
                "Psychiatry\r\n" +
                "Radiology";
            // Strip out the '\r' characters.
            var specialtiesList = specialtiesString.Replace("\r", "").Split('\n');
            // The top-level call starts at index 0 and depth 0 with no parent. No line's depth can
            // be below 0, so this call never breaks and consumes the whole list; its return value
            // is not needed.
            AddSpecialties(context, specialtiesList, 0, 0, null, dt);
        }

        /// <summary>
        /// Recursive parser. It adds each consecutive line at the given level as a child of
        /// parentSpecialty and descends for deeper lines. It returns the index of the first line
        /// shallower than level, or the list length, and the caller continues from that index.
        /// </summary>
        private int AddSpecialties(SecondOpinionDbContext context, string[] specialtiesList, int i, int level, Specialty parentSpecialty, DateTime dt)
        {
            // Holds the last specialty added at this level, which becomes the parent when a deeper
            // line follows. If a deeper line comes before any line at this level, it is still null
            // and those children get no parent.
            Specialty specialty = null;
            // Trace for the seeded list at level 0: index 1 adds Cardiology. Index 2 has depth 1,
            // so the recursive call adds indexes 2 to 4 under Cardiology. It then meets
            // Dermatology at index 5 with depth 0, breaks and returns 5, and this loop resumes
            // there without skipping a line.
            while (i < specialtiesList.Length)
            {
                string specialtyString = specialtiesList[i];
                // Depth is the position of the last tab plus one. "Cardiology" gives -1 + 1 = 0,
                // and a line starting with one tab gives 0 + 1 = 1.
                int specialtyStringLevel = specialtyString.LastIndexOf('\t') + 1;
                if (specialtyStringLevel < level)
                {
                    // Exit inner-loop.  Return to super level loop.
                    // Since we did not increment i, the record just read
                    // will be re-read on the next iteration of the outer
                    // loop.
                    break;
                }
                else if (specialtyStringLevel > level)
                {
                    // Jump to the next higher level.
                    i = AddSpecialties(context, specialtiesList, i, specialtyStringLevel, specialty, dt);
                }
                else // (specialtyStringLevel == level)
                {
                    // SpecialtyID is the line index plus one, not a running count, so IDs match
                    // list positions: Cardiology 2, Dermatology 6, Dermatopathology 7, Pediatric
                    // Dermatology 8, General Practice 10. The Find calls elsewhere depend on these
                    // values, so inserting a line shifts every later ID. Trim removes the tabs and
                    // the trailing space after Pediatric Dermatology.
                    specialty = new Specialty
                    {
                        SpecialtyID = i + 1,
                        Name = specialtyString.Trim(),
                        ParentSpecialty = parentSpecialty,
                        CreatedDt = dt,
                        UpdatedDt = dt,
                    };

                    context.Specialties.Add(specialty);
                    // Top-level specialties keep a null parent and are not added to any
                    // ChildSpecialties collection.
                    if (parentSpecialty != null)
                        parentSpecialty.ChildSpecialties.Add(specialty);

                    // Only this branch advances i. The recursive branch jumps i to the returned
                    // index, and the break leaves i unchanged for the caller.
                    i++; // next string
                }
            }

            return i;
        }

        /// <summary>
        /// Adds six races with RaceID 1 to 6 in array order, so reordering the array changes which
        /// ID each name gets.
        /// </summary>
        private void SeedRaces(SecondOpinionDbContext context, DateTime dt)
        {
            String[] races = new String[]
            {
                "Asian",
                "Black or African American",
                "Native Hawaiian or Other Pacific Islander",
                "White",
                "American Indian or Alaska Native",
                "Hispanic or Latino",
            };
            for (int i = 0; i < races.Length; i++)
            {
                Race race = new Race
                {
                    RaceID = i + 1,
                    Name = races[i],
                    CreatedDt = dt,
                    UpdatedDt = dt,
                };
                context.Races.Add(race);
            }
        }

        private void CreateStoredProcedures(SecondOpinionDbContext context)
        {
        }

        /// <summary>
        /// Creates a stored procedure by sending raw SQL through Database.ExecuteSqlCommand. The
        /// backtick-quoted name and the BEGIN/END block are MySQL syntax, and the procedure selects
        /// every row of the patient table.
        /// </summary>
        void CreateSP_SearchPatient(SecondOpinionDbContext context)
        {
            context.Database.ExecuteSqlCommand
                ("CREATE PROCEDURE `SearchPatient`()\r\nBEGIN\r\n        SELECT * FROM patient;\r\nEND");
        }
    }
}
