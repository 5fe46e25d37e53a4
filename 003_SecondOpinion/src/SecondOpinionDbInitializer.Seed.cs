/*
 * Fills a newly created database with starting rows: sites, specialties, two user accounts and
 * three note templates, plus other reference data. Seed calls one method per kind of row and saves
 * at three points. The saves matter because later steps find earlier rows by running name queries
 * against the database, and those queries do not return rows that are only added to the context.
 * SeedSpecialty saves its own rows before linking them as parent and child. SeedTemplate needs the
 * users, sites and specialties saved before it runs, so it goes last.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Data.Entity;

namespace SecondOpinion
{
    public partial class SecondOpinionDbInitializer
    {
        /// <summary>
        /// Runs once, after the database has been created, so every row below is inserted
        /// into empty tables. The order matters because later steps look up rows by name from the
        /// database.
        /// </summary>
        protected override void Seed(SecondOpinionDbContext context)
        {
            // The time is read once, so every seeded row gets the same CreatedDt and UpdatedDt.
            // DateTime.Now is local time, not UTC.
            DateTime now = DateTime.Now;
            SeedPAssembly(context, now);
            SeedSite(context, now);
            // This save writes the sites to the database. SeedUser's query for "Demo Site" and
            // SeedTemplate's query for "MiteRen" read from the database, so without this save both
            // would get null.
            context.SaveChanges();
            SeedPPlugin(context, now);
            SeedPRelationship(context, now);
            SeedDocumentType(context, now);
            SeedRstAppDevelopers(context, now);
            SeedRace(context, now);
            SeedCategory(context);
            SeedUser(context, now);
            SeedSpecialty(context, now);
            // This save writes the users, the specialties and the parent-child links built at the
            // end of SeedSpecialty. SeedTemplate then finds "admin" and "Dermatology" by querying
            // for them.
            context.SaveChanges();
            SeedTemplate(context, now);
            // Templates are only added to the context in SeedTemplate, so this save is what writes
            // them.
            context.SaveChanges();
        }

        /// <summary>
        /// Adds 34 specialty rows, all with no parent, and saves them. It then attaches children by
        /// name: three under Cardiology and four under Dermatology. The links are left unsaved here
        /// and are written by the save in Seed after SeedUser.
        /// </summary>
        private void SeedSpecialty(SecondOpinionDbContext context, DateTime dt)
        {
            Specialty soBehaviorHealth = new Specialty
            {
                Name = "Behavior Health",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soBehaviorHealth);
            Specialty soCardiology = new Specialty
            {
                Name = "Cardiology",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soCardiology);
            // This row and the next two start at the top level. They become children of Cardiology
            // only through the lookups after the save.
            Specialty soAdHeartFailure = new Specialty
            {
                Name = "Advanced Heart Failure",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soAdHeartFailure);
            Specialty soCardioDisease = new Specialty
            {
                Name = "Cardiovascular Disease",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soCardioDisease);
            Specialty soCCE = new Specialty
            {
                Name = "Clinical Cardiac Electrophysiology",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soCCE);
            Specialty soDermatology = new Specialty
            {
                Name = "Dermatology",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soDermatology);

            Specialty soDermotopathology = new Specialty
            {
                Name = "Dermatopathology",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soDermotopathology);

            Specialty soPeDermatology = new Specialty
            {
                Name = "Pediatric Dermatology",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soPeDermatology);

            Specialty soForensics = new Specialty
            {
                Name = "Forensics",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soForensics);

            Specialty soGeneralPractice = new Specialty
            {
                Name = "General Practice",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soGeneralPractice);

            Specialty soGynecology = new Specialty
            {
                Name = "Gynecology",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soGynecology);

            Specialty soInfectiousdDisease = new Specialty
            {
                Name = "Infectious Diseases",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soInfectiousdDisease);

            Specialty soNeurology = new Specialty
            {
                Name = "Neurology",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soNeurology);

            Specialty soObstetrics = new Specialty
            {
                Name = "Obstetrics",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soObstetrics);

            Specialty soOncology = new Specialty
            {
                Name = "Oncology",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soOncology);

            Specialty soOphthalmology = new Specialty
            {
                Name = "Ophthalmology",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soOphthalmology);

            Specialty soOrthopedic = new Specialty
            {
                Name = "Orthopedic",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soOrthopedic);

            Specialty soOther = new Specialty
            {
                Name = "Other",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soOther);

            Specialty soPediatrics = new Specialty
            {
                Name = "Pediatrics",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soPediatrics);

            Specialty soPodiatry = new Specialty
            {
                Name = "Podiatry",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soPodiatry);

            Specialty soPsychiatry = new Specialty
            {
                Name = "Psychiatry",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soPsychiatry);

            Specialty soRadiology = new Specialty
            {
                Name = "Radiology",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soRadiology);

            Specialty soWoundCare = new Specialty
            {
                Name = "Wound Care",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soWoundCare);

            Specialty soDiabetes = new Specialty
            {
                Name = "Diabetes",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soDiabetes);

            Specialty soOral = new Specialty
            {
                Name = "Oral",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soOral);

            // This row has the same Name and Variation as soDiabetes. The DNR suffix exists only
            // in the variable name, so the database holds two rows that differ only in their keys.
            // The same holds for the Wound Care, Oncology and Oral rows below.
            Specialty soDiabetesDNR = new Specialty
            {
                Name = "Diabetes",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soDiabetesDNR);

            Specialty soWoundCareDNR = new Specialty
            {
                Name = "Wound Care",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soWoundCareDNR);

            Specialty soOncoDNR = new Specialty
            {
                Name = "Oncology",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soOncoDNR);

            Specialty soOralDNR = new Specialty
            {
                Name = "Oral",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soOralDNR);

            // Special affiliation specialties
            Specialty soAffiliate1 = new Specialty
            {
                Name = "Affiliate 1",
                Variation = "Affiliate",
                CreatedDt = dt,
                UpdatedDt = dt
            };

            // The four affiliate rows are the only specialties here with a non-null Variation.
            context.Specialties.Add(soAffiliate1);

            Specialty soAffiliate2 = new Specialty
            {
                Name = "Affiliate 2",
                Variation = "Affiliate",
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soAffiliate2);

            Specialty soAffiliate3 = new Specialty
            {
                Name = "Affiliate 3",
                Variation = "Affiliate",
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soAffiliate3);

            Specialty soAffiliate4 = new Specialty
            {
                Name = "Affiliate 4",
                Variation = "Affiliate",
                CreatedDt = dt,
                UpdatedDt = dt
            };

            context.Specialties.Add(soAffiliate4);


            // Additional Specialties
            Specialty ano = new Specialty
            {
                Name = "Anoscopy",
                Variation = null,
                CreatedDt = dt,
                UpdatedDt = dt
            };
            // Anoscopy gets no parent in the linking step below, so it stays at the top level.
            context.Specialties.Add(ano);

            context.SaveChanges();

            // These statements add the child specialties.  The save above is needed so the database can assign SpecialtyIDs to the
            // above specialties to then be used to add children to these specialties.
            Specialty specialty = context.Specialties.Where(x => x.Name == "Cardiology").FirstOrDefault();
            // If the Cardiology query finds no row, specialty is null and this line throws a
            // NullReferenceException. If a child query finds no row, null is passed to Add
            // instead.
            specialty.ChildSpecialties.Add(context.Specialties.Where(x => x.Name == "Advanced Heart Failure").FirstOrDefault());
            specialty.ChildSpecialties.Add(context.Specialties.Where(x => x.Name == "Cardiovascular Disease").FirstOrDefault());
            specialty.ChildSpecialties.Add(context.Specialties.Where(x => x.Name == "Clinical Cardiac Electrophysiology").FirstOrDefault());

            // Reusing the variable is safe because the Cardiology links are already held in that
            // entity's collection, which the context tracks.
            specialty = context.Specialties.Where(x => x.Name == "Dermatology").FirstOrDefault();
            specialty.ChildSpecialties.Add(context.Specialties.Where(x => x.Name == "Dermatopathology").FirstOrDefault());
            specialty.ChildSpecialties.Add(context.Specialties.Where(x => x.Name == "Pediatric Dermatology").FirstOrDefault());
            // "Wound Care" matches two rows, and "Oral" on the next line also matches two. Without
            // an OrderBy, FirstOrDefault links whichever row the database returns first. The other
            // row of each pair keeps no parent.
            specialty.ChildSpecialties.Add(context.Specialties.Where(x => x.Name == "Wound Care").FirstOrDefault());
            specialty.ChildSpecialties.Add(context.Specialties.Where(x => x.Name == "Oral").FirstOrDefault());
        }

        /// <summary>
        /// Needs the "admin" user, the "MiteRen" site and the "Dermatology" specialty already
        /// saved. Each FirstOrDefault lookup yields null if its name is missing, and that null is
        /// stored as Author, Site or a specialty link.
        /// </summary>
        private void SeedTemplate(SecondOpinionDbContext context, DateTime dt)
        {
            // The Author lookup depends on the UserName "admin" set in SeedUser. The Site lookup
            // depends on a site named "MiteRen" created in SeedSite. propagate and
            // isAllSpecialties are both true, which makes this template apply to every specialty.
            Template template1 = new Template() { TemplateID = 1, Author = context.Users.Where(x => x.UserName == "admin").FirstOrDefault(), Name = "Referral 1", Body = "<p><b>Relevant History:</b></p><ul><li>Something you should know about is... </li></ul><hr><p><b>Relevant Physical Findings:</b></p><ul><li>I found that... </li></ul><hr><p><b>Relevant Laboratory and/or Diagnostic Test Results:</b></p><ul><li>Lab work and test results were... </li></ul><hr><p><b></b><b>Additional Information / Comments:</b></p><ul><li>Additional Info and/or Comments... </li></ul><hr><p><b>Specific Questions:</b></p><ol><li></li><li></li></ol>", Type = "Referral", propagate = true, isAllSpecialties = true, Site = context.Sites.Where(x => x.Name == "MiteRen").FirstOrDefault(), CreatedDt = dt, UpdatedDt = dt };
            context.Templates.Add(template1);
            Template template2 = new Template() { TemplateID = 2, Author = context.Users.Where(x => x.UserName == "admin").FirstOrDefault(), Name = "SOAP Notes", Body = "<p><b>SOAP Note</b></p><p><b>Subjective:</b></p><p><b></b>\u00A0</p><hr><p><b>Objective:</b></p><p><b></b>\u00A0</p><hr><p><b>Assessment:</b></p><p>\u00A0</p><hr><p><b></b><b>Plan:</b></p><p>\u00A0</p><hr><p><b>Additional Information:</b></p><p>\u00A0</p>", Type = "0", propagate = true, isAllSpecialties = true, Site = context.Sites.Where(x => x.Name == "MiteRen").FirstOrDefault(), CreatedDt = dt, UpdatedDt = dt };
            context.Templates.Add(template2);
            // isAllSpecialties is false here, so the template covers only the specialties added to
            // its Specialties collection on the next line. The collection starts with just
            // Dermatology.
            Template skinEvalForm = new Template() { TemplateID = 3, Author = context.Users.Where(x => x.UserName == "admin").FirstOrDefault(), Name = "Skin Eval Form", Body = "<p><b>Case details (e.g., rash on left hand, lesion on right cheek):</b></p><ul><li>The patient has... </li></ul><hr><p><b>How long has the rash/lesion been present?:</b></p><ul><li>The rash/lesion has been present... </li></ul><hr><p><b>Any treatment thus far?:</b></p><ul><li>The treatments thus far... </li></ul><p><hr><p><b>What oral medications is the patient taking?:</b></p><ul><li>The patient is currently taking... </li></ul><hr><p><b>Please list any relevant past medical history/allergies:</b></p><ul><li>Relevant past medical history/allergies... </li></ul><hr><p><b></b><b>What do you think the most likely diagnosis is?:</b></p><ul><li>I think the most likely diagnosis is... </li></ul><hr><p><b>What is your current treatment plan?:</b></p><ul><li>My current treatment plan is... <font size='2'></font></li></ul><b><hr></b><p><b>When will the patient be back in your office?:</b></p><ul><li>The patient will be back in the office on... <font size='2'></font></li></ul><p><hr><p><b>Additional Information / Comments:</b></p><ul><li>Additional Info and/or Comments... </li></ul><hr><p>\u00A0<b>Specific Questions:</b></p><ol><li></li><li><br></li></ol>", Type = "0", propagate = true, isAllSpecialties = false, Site = context.Sites.Where(x => x.Name == "MiteRen").FirstOrDefault(), CreatedDt = dt, UpdatedDt = dt };
            // "Dermatology" is a unique name among the seeded specialties, so this query has only
            // one row it can return. That row exists only if the save in Seed after SeedUser has
            // run.
            skinEvalForm.Specialties.Add(context.Specialties.Where(x => x.Name == "Dermatology").FirstOrDefault());
            context.Templates.Add(skinEvalForm);
        }


        /// <summary>
        /// Creates two accounts with fixed UserIDs 1 and 2 and the same set of permission flags.
        /// They differ in their names, their Roles string and their site links. Both users are only
        /// added to the context here; the save in Seed after SeedUser writes them.
        /// </summary>
        private void SeedUser(SecondOpinionDbContext context, DateTime dt)
        {

            // Password and PasswordSalt are stored exactly as given, with no hashing here. They
            // must already be in the form the login code compares against. Every permission flag
            // except Specialist and RestrictedSpecialist is true.
            User adminUser = new User
            {
                UserID = 1,
                Email = "admin@clinicportal.example",
                UserName = "admin",
                PasswordSalt = "<ADMIN_PASSWORD_SALT>",
                Password = "<ADMIN_PASSWORD_HASH>",
                FirstName = "SO",
                LastName = "ServiceAdmin",
                OEMRURL = "",
                OEMRUsername = "",
                OEMRPassword = "",
                ZimbraURL = "",
                ZimbraUsername = "",
                ZimbraPassword = "",
                Roles = "serviceadmin",
                Status = "Active",
                CoordinatorAttr = true,
                CreateAttr = true,
                CreateMeetings = true,
                CreateShares = true,
                LockAttr = true,
                ModifyAttr = true,
                RestrictedSpecialist = false,
                Specialist = false,
                ViewAttr = true,
                ViewRefContentAttr = true,
                Website = "https://www.clinicportal.example",
                CreatedDt = dt,
                UpdatedDt = dt,
                resetTokenCreatedDt = dt
            };

            context.Users.Add(adminUser);
            // Unlike adminUser, this account is linked to a site. Its Roles value is
            // "supersiteadmin" rather than "serviceadmin".
            User ssadminUser = new User
            {
                UserID = 2,
                Email = "ssadmin@clinicportal.example",
                UserName = "ssadmin",
                PasswordSalt = "<SSADMIN_PASSWORD_SALT>",
                Password = "<SSADMIN_PASSWORD_HASH>",
                FirstName = "Super",
                LastName = "SiteAdmin",
                OEMRURL = "",
                OEMRUsername = "",
                OEMRPassword = "",
                ZimbraURL = "",
                ZimbraUsername = "",
                ZimbraPassword = "",
                Roles = "supersiteadmin",
                Status = "Active",
                CoordinatorAttr = true,
                CreateAttr = true,
                CreateMeetings = true,
                CreateShares = true,
                LockAttr = true,
                ModifyAttr = true,
                RestrictedSpecialist = false,
                Specialist = false,
                ViewAttr = true,
                ViewRefContentAttr = true,
                Website = "https://www.clinicportal.example",
                CreatedDt = dt,
                UpdatedDt = dt,
                resetTokenCreatedDt = dt
            };
            // "Demo Site" is found because Seed saved the sites before calling SeedUser. If no
            // site has that name, null is added to Sites.
            ssadminUser.Sites.Add(context.Sites.Where(x => x.Name == "Demo Site").FirstOrDefault());
            context.Users.Add(ssadminUser);
        }
    }
}
