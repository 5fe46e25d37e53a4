/*
 * Builds the DocumentTypes catalogue: SeedDocumentType adds one DocumentType entity per row to the
 * context. Each row names the type's page, user control, large icon and form class, the kind of
 * parent it sits under and a GUID; plugin rows also carry a PAssembly looked up from the same
 * context. The parent kinds form a chain: Patient rows sit under Root or Site, Referral sits under
 * Patient, and most documents sit under Patient or Referral. A type allowed under several parents
 * is added once per parent, with its own DocumentTypeID. The initializer derives from Entity
 * Framework's CreateDatabaseIfNotExists, which seeds only a database it has just created.
 */
using System;
using System.Linq;
using System.Web;

namespace SecondOpinion
{
    public partial class SecondOpinionDbInitializer : System.Data.Entity.CreateDatabaseIfNotExists<SecondOpinionDbContext>
    {
        /// <summary>
        /// Adds the full catalogue of document types, numbered 1 to 69. The same dt is written to
        /// CreatedDt and UpdatedDt, so every seeded row starts out unmodified. Nothing is saved
        /// here; the rows are only added to the context.
        /// </summary>
        private void SeedDocumentType(SecondOpinionDbContext context, DateTime dt)
        {           
            //SeedDocumentTypes image,referral,consultation
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 1, Name = "Image", ViewPageName = "image-form.aspx", ViewControlName = "ViewImage.ascx", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "8796565b-dc2f-47ea-a1b9-3db50ea4af6a", PAssembly = null, FormClass = "image_form", CreatedDt = dt, UpdatedDt = dt });
            // Consultation hangs off a Referral. As with IDs 1 and 3, its FormClass is the page
            // file name without ".aspx", with the hyphen turned into an underscore, so
            // consultation-form.aspx gives consultation_form.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 2, Name = "Consultation", ViewPageName = "consultation-form.aspx", ViewControlName = "ConsultationForm.ascx", LargeIcon = "doctor-128.png", ParentIDType = "Referral", isPlugin = false, GUID = "9fd8fd0c-44f8-4788-ac35-0d4eb673780c", PAssembly = null, FormClass = "consultation_form", CreatedDt = dt, UpdatedDt = dt });
            // Referral's own parent is Patient, while IDs 1, 2, 4, 6 and 7 name Referral as their
            // parent, so a referral sits between a patient and most of these documents.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 3, Name = "Referral", ViewPageName = "referral-form.aspx", ViewControlName = "ReferralForm.ascx", LargeIcon = "review-128.png", ParentIDType = "Patient", isPlugin = false, GUID = "5a4415f8-2019-4902-b9ca-c03f0097c6a4", PAssembly = null, FormClass = "referral_form", CreatedDt = dt, UpdatedDt = dt });
            // IDs 4 and 5 are one upload type split by parent. The page, control, icon and form
            // class match; the name, parent and GUID differ.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 4, Name = "Upload File to Referral", ViewPageName = "uploadfile-form.aspx", ViewControlName = "ViewOther.ascx", LargeIcon = "document-128.png", ParentIDType = "Referral", isPlugin = false, GUID = "e79ebfe1-080e-4c94-b9e1-de242919cc82", PAssembly = null, FormClass = "uploadfile_form", CreatedDt = dt, UpdatedDt = dt });
            // This row's GUID differs from ID 4's, so the GUID alone tells a patient-level upload
            // from a referral-level one. The General Note pair below shares one GUID instead.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 5, Name = "Upload File to Patient", ViewPageName = "uploadfile-form.aspx", ViewControlName = "ViewOther.ascx", LargeIcon = "document-128.png", ParentIDType = "Patient", isPlugin = false, GUID = "bccb038e-8dd2-431a-aaad-99e125e352dc", PAssembly = null, FormClass = "uploadfile_form", CreatedDt = dt, UpdatedDt = dt });
            // SO Referral follows the same FormClass rule, soreferral-form.aspx giving
            // soreferral_form, and leaves LargeIcon empty, as Image does.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 6, Name = "SO Referral", ViewPageName = "soreferral-form.aspx", ViewControlName = "SOReferral.ascx", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "1d15391a-fc62-474e-ab37-7efbda42f29f", PAssembly = null, FormClass = "soreferral_form", CreatedDt = dt, UpdatedDt = dt });
            // SO Consultation is a Referral child with its own SOConsultation.ascx control; the
            // two SO types have distinct GUIDs.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 7, Name = "SO Consultation", ViewPageName = "soconsultation-form.aspx", ViewControlName = "SOConsultation.ascx", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "e0d18525-c36e-4117-a128-bb8b52fd1d8f", PAssembly = null, FormClass = "soconsultation_form", CreatedDt = dt, UpdatedDt = dt });
            // DICOM carries only a name, an icon and a GUID. Page, control, parent and form class
            // are all empty, so nothing in the row gives it a page to open or a parent to be
            // created under.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 8, Name = "DICOM", ViewPageName = "", ViewControlName = "", LargeIcon = "Dicom-128.png", ParentIDType = "", isPlugin = false, GUID = "003716b3-6ca5-4619-a86a-ce8eaef24fc1", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // OEMR Referral File names Referral as its parent but, like DICOM, has no page,
            // control or form class; only its icon and GUID set it apart.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 9, Name = "OEMR Referral File", ViewPageName = "", ViewControlName = "", LargeIcon = "EMRLink-128.png", ParentIDType = "Referral", isPlugin = false, GUID = "f307ca42-f411-4bdc-97f1-5af9f5403d1c", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // General Note for a patient. Its ViewControlName holds the same .aspx page as
            // ViewPageName rather than an .ascx control.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 10, Name = "General Note", ViewPageName = "generalnotes-form.aspx", ViewControlName = "generalnotes-form.aspx", LargeIcon = "Notes-128.png", ParentIDType = "Patient", isPlugin = false, GUID = "2a26f878-0fe0-4653-83f0-a125f2df4607", PAssembly = null, FormClass = "generalnotes_form", CreatedDt = dt, UpdatedDt = dt });
            // IDs 10 and 11 share name, page, form class and GUID and differ only in ID and
            // parent. The GUID alone cannot tell which parent a general note belongs to; the pair
            // of GUID and ParentIDType can.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 11, Name = "General Note", ViewPageName = "generalnotes-form.aspx", ViewControlName = "generalnotes-form.aspx", LargeIcon = "Notes-128.png", ParentIDType = "Referral", isPlugin = false, GUID = "2a26f878-0fe0-4653-83f0-a125f2df4607", PAssembly = null, FormClass = "generalnotes_form", CreatedDt = dt, UpdatedDt = dt });
            
            // Plugin rows set isPlugin, point at a page under Plugins/ and leave their own
            // FormClass empty. PAssembly is filled by matching the PAssembly record's FormClass,
            // here "CervicalCancerForm". The query runs against the database through the DbSet,
            // not against unsaved additions, so the PAssembly rows must already be saved. If none
            // matches, FirstOrDefault gives null and the row is added with no assembly.
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 12, 
                Name = "Cervical Cancer Form",
                ViewPageName = "Plugins/CervicalCancer/CervicalCancerForm.aspx",
                ViewControlName = "",
                LargeIcon = "CervicalCancer-128.png",
                ParentIDType = "Referral",
                isPlugin = true,
                GUID = "cea4d8c1-d294-424b-9cb1-a4bab2146b8e",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "CervicalCancerForm").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt,
                UpdatedDt = dt
            });

            // Oral Health follows the same pattern under Referral. The class it matches,
            // "OralHealthForm", equals its page file name without ".aspx".
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 13, 
                Name = "Oral Health Form",
                ViewPageName = "Plugins/OralHealth/OralHealthForm.aspx",
                ViewControlName = "",
                LargeIcon = "OralHealth-128.png",
                ParentIDType = "Referral",
                isPlugin = true,
                GUID = "3853ec05-557d-4d69-9609-d6e1f5db4a03",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "OralHealthForm").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt,
                UpdatedDt = dt
            });

            // Dermatology plugin, matched by the class "DermatologyForm". If several PAssembly
            // rows share that class, FirstOrDefault takes whichever the database returns first,
            // since no order is given.
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 14, 
                Name = "Dermatology Form",
                ViewPageName = "Plugins/Dermatology/DermatologyForm.aspx",
                ViewControlName = "",
                LargeIcon = "Dermatology-128.png",
                ParentIDType = "Referral",
                isPlugin = true,
                GUID = "f234a8c5-2cb1-4ea2-ba59-45a982a1f319",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "DermatologyForm").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt,
                UpdatedDt = dt 
            });

            // XRay plugin under Referral. Each plugin Add runs its own PAssembly query, so every
            // plugin row costs one database round trip.
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 15, 
                Name = "XRay Form",
                ViewPageName = "Plugins/XRay/XRayForm.aspx",
                ViewControlName = "",
                LargeIcon = "XRay-128.png",
                ParentIDType = "Referral",
                isPlugin = true,
                GUID = "259dd4e2-d508-4b84-87b5-c201c20c0094",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "XRayForm").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt,
                UpdatedDt = dt 
            });
            
            // Patient is created at the top of the tree. IDs 16 and 17 share the intake page, the
            // form class Intake_form and the GUID, and differ only in their parent, Root or Site.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 16, Name = "Patient", ViewPageName = "Intake_form.aspx", ViewControlName = "", LargeIcon = "Patient-128.png", ParentIDType = "Root", isPlugin = false, GUID = "12a1bf44-4366-4e1e-9636-d7720c94c6d2", PAssembly = null, FormClass = "Intake_form", CreatedDt = dt, UpdatedDt = dt });
            // Site variant of Patient; its GUID matches ID 16's.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 17, Name = "Patient", ViewPageName = "Intake_form.aspx", ViewControlName = "", LargeIcon = "Patient-128.png", ParentIDType = "Site", isPlugin = false, GUID = "12a1bf44-4366-4e1e-9636-d7720c94c6d2", PAssembly = null, FormClass = "Intake_form", CreatedDt = dt, UpdatedDt = dt });

            // StrokeProtocol is added four times, IDs 18 to 21, once for each parent kind this
            // catalogue uses (Root, Site, Patient, Referral), all under one GUID. Its page is
            // default.aspx, so its PAssembly is matched by the class name "_default".
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 18, 
                Name = "StrokeProtocol",
                ViewPageName = "Plugins/StrokeProtocol/default.aspx",
                ViewControlName = "",
                LargeIcon = "StrokeProtocol-128.png",
                ParentIDType = "Root",
                isPlugin = true,
                GUID = "81806969-34bf-428b-9dbb-f2ad6be634d6",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "_default").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt,
                UpdatedDt = dt 
            });
            // Site variant. The "_default" query picks whatever PAssembly row carries that class,
            // so which assembly is attached depends on the PAssembly data, not on this page path.
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 19, 
                Name = "StrokeProtocol",
                ViewPageName = "Plugins/StrokeProtocol/default.aspx",
                ViewControlName = "",
                LargeIcon = "StrokeProtocol-128.png",
                ParentIDType = "Site",
                isPlugin = true,
                GUID = "81806969-34bf-428b-9dbb-f2ad6be634d6",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "_default").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt,
                UpdatedDt = dt 
            });
            // Patient variant of StrokeProtocol; it matches its siblings in everything but ID and
            // parent.
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 20, 
                Name = "StrokeProtocol",
                ViewPageName = "Plugins/StrokeProtocol/default.aspx",
                ViewControlName = "",
                LargeIcon = "StrokeProtocol-128.png",
                ParentIDType = "Patient",
                isPlugin = true,
                GUID = "81806969-34bf-428b-9dbb-f2ad6be634d6",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "_default").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt,
                UpdatedDt = dt 
            });
            // Referral variant, the last of the four. Each copy runs the same "_default" query, so
            // with a single matching row all four point at the same PAssembly.
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 21, 
                Name = "StrokeProtocol",
                ViewPageName = "Plugins/StrokeProtocol/default.aspx",
                ViewControlName = "",
                LargeIcon = "StrokeProtocol-128.png",
                ParentIDType = "Referral",
                isPlugin = true,
                GUID = "81806969-34bf-428b-9dbb-f2ad6be634d6",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "_default").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt,
                UpdatedDt = dt 
            });

            // Affiliate Patient Form is offered at Root and Site, the two levels where Patient
            // itself is created in IDs 16 and 17. IDs 22 and 23 share one GUID.
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 22, 
                Name = "Affiliate Patient Form",
                ViewPageName = "Plugins/AffiliateProtocol/AffiliatePatientForm.aspx",
                ViewControlName = "",
                LargeIcon = "patient-128.png",
                ParentIDType = "Root",
                isPlugin = true,
                GUID = "05b479b3-1e94-40a5-ad19-d6586f41763b",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "AffiliatePatientForm").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt, 
                UpdatedDt = dt 
            });
            // Site variant of the affiliate form; its PAssembly is found through the class name
            // AffiliatePatientForm.
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 23, 
                Name = "Affiliate Patient Form",
                ViewPageName = "Plugins/AffiliateProtocol/AffiliatePatientForm.aspx",
                ViewControlName = "",
                LargeIcon = "patient-128.png",
                ParentIDType = "Site",
                isPlugin = true,
                GUID = "05b479b3-1e94-40a5-ad19-d6586f41763b",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "AffiliatePatientForm").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt, 
                UpdatedDt = dt 
            });

            // Medical History is a single Patient-level plugin row. Its assembly is looked up by
            // MedHistoryForm, the page's file name, not by its longer display name.
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 24, 
                Name = "Medical History Form",
                ViewPageName = "Plugins/MedicalHistory/MedHistoryForm.aspx",
                ViewControlName = "",
                LargeIcon = "medhist-128.png",
                ParentIDType = "Patient",
                isPlugin = true,
                GUID = "2e8f4efc-1246-4d18-957e-fa49f500802a",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "MedHistoryForm").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt, 
                UpdatedDt = dt 
            });

            // Add Vitals is a built-in page with no FormClass, not a plugin. IDs 25 and 26 share a
            // GUID and differ only by a Patient or Referral parent.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 25, Name = "Add Vitals", ViewPageName = "vitalmanager-form.aspx", ViewControlName = "", LargeIcon = "addvitals-128.png", ParentIDType = "Patient", isPlugin = false, GUID = "7bf146be-7c1d-4a7c-9a67-1b3aa3a4e315", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // Referral variant of Add Vitals, same GUID as ID 25.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 26, Name = "Add Vitals", ViewPageName = "vitalmanager-form.aspx", ViewControlName = "", LargeIcon = "addvitals-128.png", ParentIDType = "Referral", isPlugin = false, GUID = "7bf146be-7c1d-4a7c-9a67-1b3aa3a4e315", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // Patient Visit is the only page path here that begins with "../". Its FormClass is
            // the file name without the extension, patientvisit.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 27, Name = "Patient Visit", ViewPageName = "../patientvisit.aspx", ViewControlName = "", LargeIcon = "patientvisit-128.png", ParentIDType = "Site", isPlugin = false, GUID = "126272a9-e721-4be9-9a85-273eec6965ef", PAssembly = null, FormClass = "patientvisit", CreatedDt = dt, UpdatedDt = dt });
            // Unlike the other paired types, IDs 27 and 28 each carry their own GUID, and they
            // pair Site with Patient rather than Patient with Referral.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 28, Name = "Patient Visit", ViewPageName = "../patientvisit.aspx", ViewControlName = "", LargeIcon = "patientvisit-128.png", ParentIDType = "Patient", isPlugin = false, GUID = "ba1d9857-2b17-4d72-8203-0c6e7cfa691a", PAssembly = null, FormClass = "patientvisit", CreatedDt = dt, UpdatedDt = dt });

            // DALMETEC Anoscopy, like StrokeProtocol, is added for all four parent kinds (IDs 29
            // to 32) under one GUID. Its assembly is found by the class name DALMETECAnoscopyForm.
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 29, 
                Name = "DALMETEC Anoscopy",
                ViewPageName = "Plugins/DALMETECAnoscopy/DALMETECAnoscopyForm.aspx",
                ViewControlName = "",
                LargeIcon = "uclaanoscopy-128.png",
                ParentIDType = "Patient",
                isPlugin = true,
                GUID = "8edc76d8-05d8-472a-8b03-54f03ca89c01",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "DALMETECAnoscopyForm").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt,
                UpdatedDt = dt 
            });
            // Root variant of DALMETEC Anoscopy.
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 30, 
                Name = "DALMETEC Anoscopy",
                ViewPageName = "Plugins/DALMETECAnoscopy/DALMETECAnoscopyForm.aspx",
                ViewControlName = "",
                LargeIcon = "uclaanoscopy-128.png",
                ParentIDType = "Root",
                isPlugin = true,
                GUID = "8edc76d8-05d8-472a-8b03-54f03ca89c01",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "DALMETECAnoscopyForm").Select(x => x).FirstOrDefault(),
                FormClass = "",
                CreatedDt = dt,
                UpdatedDt = dt 
            });
            // Site variant, with the same page, icon, GUID and assembly query as its siblings.
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 31, 
                Name = "DALMETEC Anoscopy",
                ViewPageName = "Plugins/DALMETECAnoscopy/DALMETECAnoscopyForm.aspx",
                ViewControlName = "",
                LargeIcon = "uclaanoscopy-128.png",
                ParentIDType = "Site",
                isPlugin = true,
                GUID = "8edc76d8-05d8-472a-8b03-54f03ca89c01",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "DALMETECAnoscopyForm").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt,
                UpdatedDt = dt 
            });
            // Referral variant, the last of the four anoscopy rows.
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 32, 
                Name = "DALMETEC Anoscopy",
                ViewPageName = "Plugins/DALMETECAnoscopy/DALMETECAnoscopyForm.aspx",
                ViewControlName = "",
                LargeIcon = "uclaanoscopy-128.png",
                ParentIDType = "Referral",
                isPlugin = true,
                GUID = "8edc76d8-05d8-472a-8b03-54f03ca89c01",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "DALMETECAnoscopyForm").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt,
                UpdatedDt = dt 
            });
            // The high-resolution report reuses the anoscopy icon and plugin folder but has its
            // own GUID and assembly class, HighResAnoscopyReport. It is offered only under
            // Referral.
            context.DocumentTypes.Add(new DocumentType 
            { 
                DocumentTypeID = 33, 
                Name = "DALMETEC High Resolution Anoscopy Report",
                ViewPageName = "Plugins/DALMETECAnoscopy/HighResAnoscopyReport.aspx",
                ViewControlName = "",
                LargeIcon = "uclaanoscopy-128.png",
                ParentIDType = "Referral",
                isPlugin = true,
                GUID = "b9fd5b75-e636-4780-87d9-421709d1314e",
                PAssembly = context.PAssemblys.Where(x => x.FormClass == "HighResAnoscopyReport").Select(x => x).FirstOrDefault(),
                FormClass = "", 
                CreatedDt = dt,
                UpdatedDt = dt 
            });

            // Rows 34 on: the types the code looks up by GUID (forms' saves, uploads, copies, the
            // bulletin board and peer review), once for each parent type its lookups pass; an empty
            // parent keeps a type that is only looked up by GUID out of the new-document menu. The
            // forms whose class makes drafts (CreateDraft) are draftable.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 34, Name = "Bulletin Board Image", ViewPageName = "", ViewControlName = "", LargeIcon = "", ParentIDType = "", isPlugin = false, GUID = "06cb33d2-7f9e-4ac0-8dba-c2534b77da15", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // Peer Review Image, like Bulletin Board Image, has only a name and a GUID: no page,
            // control, icon or parent.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 35, Name = "Peer Review Image", ViewPageName = "", ViewControlName = "", LargeIcon = "", ParentIDType = "", isPlugin = false, GUID = "9fb0e638-399e-44f1-a91f-4ab496f5b5b8", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // Hub File is the only row from ID 34 on whose parent is Site. It has an icon but no
            // page.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 36, Name = "Hub File", ViewPageName = "", ViewControlName = "", LargeIcon = "document-128.png", ParentIDType = "Site", isPlugin = false, GUID = "2e8fb4d0-1735-42c6-b05c-6c3d90c331b9", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // Quarantined File has a page of its own but an empty parent.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 37, Name = "Quarantined File", ViewPageName = "quarantined_file.aspx", ViewControlName = "", LargeIcon = "document-128.png", ParentIDType = "", isPlugin = false, GUID = "36ede044-4bf0-4e83-99d3-587e760df89a", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // IDs 38 to 41 reuse the upload page and ViewOther.ascx control of IDs 4 and 5 but
            // leave FormClass empty. Each type is added for Patient and for Referral under one
            // GUID.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 38, Name = "Community File Shortcut", ViewPageName = "uploadfile-form.aspx", ViewControlName = "ViewOther.ascx", LargeIcon = "", ParentIDType = "Patient", isPlugin = false, GUID = "b70cfc4f-ed90-44a6-b4b1-aaa90105d9ad", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // Referral variant of the file shortcut, same GUID as ID 38.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 39, Name = "Community File Shortcut", ViewPageName = "uploadfile-form.aspx", ViewControlName = "ViewOther.ascx", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "b70cfc4f-ed90-44a6-b4b1-aaa90105d9ad", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // Community External Link for a patient. It uses the same page and control as the
            // shortcut but has its own GUID.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 40, Name = "Community External Link", ViewPageName = "uploadfile-form.aspx", ViewControlName = "ViewOther.ascx", LargeIcon = "", ParentIDType = "Patient", isPlugin = false, GUID = "13ed4019-279e-48f9-9e40-0d7fc42b25c1", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // Referral variant of the external link, same GUID as ID 40.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 41, Name = "Community External Link", ViewPageName = "uploadfile-form.aspx", ViewControlName = "ViewOther.ascx", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "13ed4019-279e-48f9-9e40-0d7fc42b25c1", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // Patient Intake opens the same Intake_form.aspx page as the Patient rows, IDs 16 and
            // 17, but has a different GUID and no FormClass, so the GUID, not the page, tells the
            // two apart.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 42, Name = "Patient Intake", ViewPageName = "Intake_form.aspx", ViewControlName = "", LargeIcon = "Patient-128.png", ParentIDType = "Site", isPlugin = false, GUID = "6cf32c95-b6a9-4543-b476-7c2c9fdd3fd4", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // Consent has a page but no FormClass or icon, and it leaves isDraftable at its
            // default.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 43, Name = "Consent", ViewPageName = "consent_form.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Patient", isPlugin = false, GUID = "b7c8ce1c-3f5f-4966-b603-55da4845e49c", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // Bralatra Release Form sets FormClass to its page name without ".aspx" but does not
            // set isDraftable.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 44, Name = "Bralatra Release Form", ViewPageName = "BralatraReleaseForm.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Patient", isPlugin = false, GUID = "14aa6f06-cf0c-4441-bf24-e60eb8144e6f", PAssembly = null, FormClass = "BralatraReleaseForm", CreatedDt = dt, UpdatedDt = dt });
            // SAFE-CARE Form has a Referral parent and a GUID but no page, control or form class.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 45, Name = "SAFE-CARE Form", ViewPageName = "", ViewControlName = "", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "e7f41b61-b310-4582-bc09-053615a49cd2", PAssembly = null, FormClass = "", CreatedDt = dt, UpdatedDt = dt });
            // MAID Clinical Note has a FormClass but leaves isDraftable unset, unlike the MAID
            // checklist that follows.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 46, Name = "MAID Clinical Note", ViewPageName = "MAIDClinicalNote.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "cb0f4bc0-546b-43b3-8e05-79b0eafdec6a", PAssembly = null, FormClass = "MAIDClinicalNote", CreatedDt = dt, UpdatedDt = dt });
            // From here through ID 63 every row sets isDraftable to true; rows that omit it keep
            // the property's default.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 47, Name = "MAID Checklist For Prescribed Medication", ViewPageName = "MAIDChecklistForPrescribedMeds.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "20773a51-11e8-4dfb-8eb7-24ffed5362a6", PAssembly = null, FormClass = "MAIDChecklistForPrescribedMeds", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // BRISATRA intake is draftable and offered only under Referral; its FormClass equals
            // its page file name.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 48, Name = "BRISATRA Patient Intake Form", ViewPageName = "BRISATRAPatientIntakeForm.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "44ad216a-5886-4515-bf07-ba673f7288ad", PAssembly = null, FormClass = "BRISATRAPatientIntakeForm", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // The page and FormClass here are VALBELIOPatientFollowUpForm. Like ID 48, the row is
            // draftable and offered only under Referral.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 49, Name = "BRISATRA Patient Follow Up Form", ViewPageName = "VALBELIOPatientFollowUpForm.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "a336b172-7d74-4729-98f7-740d4280ba7c", PAssembly = null, FormClass = "VALBELIOPatientFollowUpForm", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // IDs 50 to 69 come in Patient and Referral pairs that share name, page, FormClass and
            // GUID. The Patient row always comes first and takes the lower ID.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 50, Name = "Pre-Op Questionnaire", ViewPageName = "PreOPQuestionnaireForm.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Patient", isPlugin = false, GUID = "4e65e070-83e1-4ede-ad0c-2d207c463702", PAssembly = null, FormClass = "PreOPQuestionnaireForm", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // Referral copy of the Pre-Op Questionnaire, with the same GUID as ID 50.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 51, Name = "Pre-Op Questionnaire", ViewPageName = "PreOPQuestionnaireForm.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "4e65e070-83e1-4ede-ad0c-2d207c463702", PAssembly = null, FormClass = "PreOPQuestionnaireForm", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // CRT Intake Questionnaire, Patient copy, draftable.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 52, Name = "CRT Intake Questionnaire", ViewPageName = "CRTIntakeQuestionnaire.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Patient", isPlugin = false, GUID = "17af3328-4810-4463-8540-750be932f92c", PAssembly = null, FormClass = "CRTIntakeQuestionnaire", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // Referral copy of the CRT questionnaire, with the same GUID as ID 52.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 53, Name = "CRT Intake Questionnaire", ViewPageName = "CRTIntakeQuestionnaire.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "17af3328-4810-4463-8540-750be932f92c", PAssembly = null, FormClass = "CRTIntakeQuestionnaire", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // Sleep Record, Patient copy. The sleep forms in IDs 54 to 61 follow the pairing rule
            // with no icon.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 54, Name = "Sleep Record", ViewPageName = "SleepRecord.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Patient", isPlugin = false, GUID = "85e559f5-fa99-4df3-93c4-0b0d9aa4a597", PAssembly = null, FormClass = "SleepRecord", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // Referral copy of Sleep Record, with the same GUID as ID 54.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 55, Name = "Sleep Record", ViewPageName = "SleepRecord.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "85e559f5-fa99-4df3-93c4-0b0d9aa4a597", PAssembly = null, FormClass = "SleepRecord", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // Sleep Wake Questionnaire, Patient copy, draftable.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 56, Name = "Sleep Wake Questionnaire", ViewPageName = "SleepWakeQuestionnaire.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Patient", isPlugin = false, GUID = "d57ba3e1-3d41-488f-9c1a-159d1e4014fc", PAssembly = null, FormClass = "SleepWakeQuestionnaire", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // Referral copy, with the same GUID as ID 56.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 57, Name = "Sleep Wake Questionnaire", ViewPageName = "SleepWakeQuestionnaire.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "d57ba3e1-3d41-488f-9c1a-159d1e4014fc", PAssembly = null, FormClass = "SleepWakeQuestionnaire", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // Sleep Witness Questionnaire, Patient copy, draftable.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 58, Name = "Sleep Witness Questionnaire", ViewPageName = "SleepWitnessQuestionnaire.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Patient", isPlugin = false, GUID = "9411bcf9-a626-4c2a-a1f1-95c28cd3c269", PAssembly = null, FormClass = "SleepWitnessQuestionnaire", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // Referral copy, with the same GUID as ID 58.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 59, Name = "Sleep Witness Questionnaire", ViewPageName = "SleepWitnessQuestionnaire.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "9411bcf9-a626-4c2a-a1f1-95c28cd3c269", PAssembly = null, FormClass = "SleepWitnessQuestionnaire", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // Epworth Sleepiness Scale, Patient copy, draftable.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 60, Name = "Epworth Sleepiness Scale", ViewPageName = "EpworthSleepinessScale.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Patient", isPlugin = false, GUID = "f1846949-ecf5-40f8-b32a-fd268a2b4b70", PAssembly = null, FormClass = "EpworthSleepinessScale", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // Referral copy of the Epworth scale, with the same GUID as ID 60.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 61, Name = "Epworth Sleepiness Scale", ViewPageName = "EpworthSleepinessScale.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "f1846949-ecf5-40f8-b32a-fd268a2b4b70", PAssembly = null, FormClass = "EpworthSleepinessScale", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // Bilingual Speech Questionnaire, Patient copy, the last draftable pair.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 62, Name = "Bilingual Speech Questionnaire", ViewPageName = "BilingualSpeechQuestionnaire.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Patient", isPlugin = false, GUID = "cfb1d908-de5b-4c5e-b451-f555dd5cb987", PAssembly = null, FormClass = "BilingualSpeechQuestionnaire", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // Referral copy, with the same GUID as ID 62; isDraftable is set true here for the
            // last time.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 63, Name = "Bilingual Speech Questionnaire", ViewPageName = "BilingualSpeechQuestionnaire.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "cfb1d908-de5b-4c5e-b451-f555dd5cb987", PAssembly = null, FormClass = "BilingualSpeechQuestionnaire", isDraftable = true, CreatedDt = dt, UpdatedDt = dt });
            // The COVID exposure forms from ID 64 on keep the Patient and Referral pairing but do
            // not set isDraftable.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 64, Name = "COVID Exposure To Colleague Form", ViewPageName = "CovidExposureToColleagueForm.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Patient", isPlugin = false, GUID = "a23e9363-3749-4eeb-ab9a-acc8ef8ce4ab", PAssembly = null, FormClass = "CovidExposureToColleagueForm", CreatedDt = dt, UpdatedDt = dt });
            // Referral copy of the colleague exposure form, with the same GUID as ID 64.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 65, Name = "COVID Exposure To Colleague Form", ViewPageName = "CovidExposureToColleagueForm.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "a23e9363-3749-4eeb-ab9a-acc8ef8ce4ab", PAssembly = null, FormClass = "CovidExposureToColleagueForm", CreatedDt = dt, UpdatedDt = dt });
            // COVID Exposure To Patient Form, Patient copy, with its own GUID distinct from the
            // colleague form's.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 66, Name = "COVID Exposure To Patient Form", ViewPageName = "CovidExposureToPatientForm.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Patient", isPlugin = false, GUID = "37893f60-c70d-4d0f-941b-5ea7c9130f1e", PAssembly = null, FormClass = "CovidExposureToPatientForm", CreatedDt = dt, UpdatedDt = dt });
            // Referral copy of the patient exposure form, with the same GUID as ID 66.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 67, Name = "COVID Exposure To Patient Form", ViewPageName = "CovidExposureToPatientForm.aspx", ViewControlName = "", LargeIcon = "", ParentIDType = "Referral", isPlugin = false, GUID = "37893f60-c70d-4d0f-941b-5ea7c9130f1e", PAssembly = null, FormClass = "CovidExposureToPatientForm", CreatedDt = dt, UpdatedDt = dt });
            // COVID19 Daily Form, like General Note, repeats its .aspx page in ViewControlName. It
            // is the only late pair that sets a large icon.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 68, Name = "COVID19 Daily Form", ViewPageName = "CovidDailyForm.aspx", ViewControlName = "CovidDailyForm.aspx", LargeIcon = "covid19Daily-128.png", ParentIDType = "Patient", isPlugin = false, GUID = "9c0bb8fb-09c1-43dd-8efa-a27244ed6bc9", PAssembly = null, FormClass = "CovidDailyForm", CreatedDt = dt, UpdatedDt = dt });
            // The last row, ID 69, is the Referral copy of the daily form and shares ID 68's GUID.
            context.DocumentTypes.Add(new DocumentType { DocumentTypeID = 69, Name = "COVID19 Daily Form", ViewPageName = "CovidDailyForm.aspx", ViewControlName = "CovidDailyForm.aspx", LargeIcon = "covid19Daily-128.png", ParentIDType = "Referral", isPlugin = false, GUID = "9c0bb8fb-09c1-43dd-8efa-a27244ed6bc9", PAssembly = null, FormClass = "CovidDailyForm", CreatedDt = dt, UpdatedDt = dt });
        }
    }
}
