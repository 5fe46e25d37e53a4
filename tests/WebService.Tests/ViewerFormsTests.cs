/*
 * Runs the viewer, MAID site, compliance form, SAFE care form and clinical note scenarios of the
 * web service inside the hosted site's domain, and checks what each one returns. Each scenario
 * seeds its own users, sites, patients and documents through the shared helpers. It then calls the
 * service through Service(user), which installs a fresh request context for that user or for an
 * anonymous request, and flattens the answer into a delimited string. The test class sends every
 * scenario by name to one ViewerFormsHost, so its tests share one database and rely on random name
 * suffixes to keep their rows apart.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using LanraZo.Util;
using SecondOpinion;
using SecondOpinion.Bus;
using Xunit;
using Ws = SecondOpinion.ws.utility;

namespace WebService.Tests
{
    public static partial class Scenarios
    {
        // The site's settings plus the MAID parent site the request's bus reads.
        class MaidSettings : IConfigurationManager
        {
            /// <summary>
            /// The copy constructor gives a separate collection seeded from the real app settings,
            /// so a scenario can add keys without changing the process-wide configuration.
            /// </summary>
            public NameValueCollection AppSettings { get; } = new NameValueCollection(ConfigurationManager.AppSettings);
            public string ConnectionStrings(string name) { return ConfigurationManager.ConnectionStrings[name].ConnectionString; }
            /// <summary>
            /// Every section lookup answers the type's default, which is null for reference types.
            /// </summary>
            public T GetSection<T>(string sectionName) { return default(T); }
        }

        /// <summary>
        /// GetImagesForAdvImageViewer for a patient with an image on a referral (its file on disk),
        /// an image on the patient itself and a PDF; returns each listed image, what a user
        /// who sees only public documents gets (the referral's image is public) and how many an
        /// anonymous request gets.
        /// </summary>
        public static string ImageViewerList()
        {
            // A suffix cut from a new Guid keeps user names distinct, because every test of the
            // class writes into the same database.
            User admin = AddUser("i" + Guid.NewGuid().ToString("N").Substring(0, 6), "serviceadmin");
            User viewer = AddUser("x" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteuser");
            Patient patient = AddPatient(AddSite("Clinic"), "I-" + Guid.NewGuid().ToString("N").Substring(0, 4), admin);
            Referral referral = AddReferral(patient, admin);
            Document scan = AddDocument(patient, referral, admin, Image, "scan.png");
            // The entities returned by the helpers came from units of work that are already
            // disposed, so this scope loads each one again by id before changing it.
            using (var uow = new UnitOfWorkScope())
            {
                uow.DbContext.Referrals.Single(r => r.ReferralID == referral.ReferralID).ClinicalHistory = "Chest pain";
                uow.DbContext.Documents.Single(d => d.DocumentID == scan.DocumentID).isPublicViewable = true;
                uow.DbContext.Users.Single(u => u.UserID == viewer.UserID).ViewOnlyPublicAttr = true;
                uow.SaveChanges();
            }
            AddDocument(patient, null, admin, UploadToPatient, "photo.jpg");
            AddDocument(patient, null, admin, UploadToPatient, "notes.pdf");
            // The one-byte file at the scan's original-version path is what makes the scan's
            // FileExists true; the photo gets no file, and the expected text shows False for it.
            string path = Load(db => SecondOpinionBus.Instance.GetDocumentPathName(db.Documents.Single(d => d.DocumentID == scan.DocumentID), DocumentVersionOptions.Original));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, new byte[] { 1 });

            // Empty arrays instead of null leave the patient id as the only selector.
            var request = new Ws.GetImagesForAdvImageViewerClassRequest { PatientIDs = new[] { patient.PatientID }, ReferralIDs = new int[0], DocumentIDs = new int[0] };
            var images = Service(admin).GetImagesForAdvImageViewer(request);
            // Ordering by DocumentID gives creation order, scan first. Replacing "=id" with "=N"
            // keeps the URL the same across runs. PathAndQuery starts with a slash, which is why
            // the expected text shows "//" after FileExists. The second part maps the viewer's
            // list to "is it the scan", and the last part counts what an anonymous request gets.
            return string.Join(",", images.OrderBy(i => i.DocumentID).Select(i => i.PatientName.StartsWith(patient.VisibleID + " - First") + "/" + (i.ReferralID == referral.ReferralID) + "/" + i.Referral_ClinicalHistory + "/" + i.StudyID + "/" + i.FileExists + "/" + new Uri(i.ViewerUrl).PathAndQuery.Replace("=" + i.DocumentID, "=N")))
                + "|" + string.Join(",", Service(viewer).GetImagesForAdvImageViewer(request).Select(i => i.DocumentID == scan.DocumentID)) + "|" + Service(null).GetImagesForAdvImageViewer(request).Count;
        }

        /// <summary>
        /// GetMAIDSites under a new MAID parent site whose children are named by ministry or not;
        /// shown names the sites marked DisplaySite when any is. Returns name/parent/state/expiry/admin.
        /// </summary>
        public static string MaidSites(string display)
        {
            User admin = AddUser("m" + Guid.NewGuid().ToString("N").Substring(0, 6), "serviceadmin");
            Site parent = AddChildSite(null, "MAID Region");
            // The expected text shows this expiration as 2030-Jan-15; the other sites show "No
            // Expiration Date".
            AddChildSite(parent, "MOH East", s => s.Expiration = new DateTime(2030, 1, 15));
            // Clinic West is also a child of the parent, yet it appears in neither expected list.
            AddChildSite(parent, "Clinic West");
            // DisplaySite is set only for the "some" case, and the expectation for that case lists
            // MCSS South alone.
            AddChildSite(parent, "MCSS South", s => s.DisplaySite = display == "some");

            Ws ws = Service(admin);
            var settings = new MaidSettings();
            // The parent's id goes into the copied settings before the call. The configuration
            // stays on the bus singleton after this scenario returns, so later scenarios in this
            // domain see it too.
            settings.AppSettings["ReviewBar_MAID_PSite"] = parent.SiteID.ToString();
            SecondOpinionBus.Instance.Configuration = settings;
            var answer = ws.GetMAIDSites();
            // A parent id equal to the new parent is shown as "P". In the expected text, the
            // parent itself has an empty parent id and the state "closed".
            return string.Join(",", answer.Sites.Select(x => x.data + "/" + (x.attr.parentId == parent.SiteID.ToString() ? "P" : x.attr.parentId) + "/" + x.state + "/" + x.ExpirationDateText + "/" + x.attr.admin));
        }

        /// <summary>
        /// GetMAIDSites of an anonymous request.
        /// </summary>
        public static string MaidSitesAnonymous()
        {
            // Only an ApplicationException becomes the returned message; any other exception
            // reaches HostRunner.Run, which reports it as text beginning "EXCEPTION".
            try { Service(null).GetMAIDSites(); return "answered"; }
            catch (ApplicationException e) { return e.Message; }
        }

        /// <summary>
        /// BtGetComplianceForms with the three compliance codes on new document types, and one type
        /// without a code; returns the answer's result and the listed types.
        /// </summary>
        public static string ComplianceFormTypes()
        {
            // Two names carry leading or trailing spaces. The expected descriptions have none, and
            // the "." appended to each in the result would expose any spaces that were left. The
            // type with code 0 must not be listed.
            foreach (var t in new[] { Tuple.Create("Sanitation Form  ", DocumentCode.PrisavexSanitationForm), Tuple.Create(" Compliance Form", DocumentCode.PrisavexComplianceForm), Tuple.Create("Cleaning Form", DocumentCode.PrisavexCleaningForm), Tuple.Create("Other Form", (DocumentCode)0) })
                Add<DocumentType>((d, db) =>
                {
                    d.Name = t.Item1;
                    d.Code = (int)t.Item2;
                    d.GUID = Guid.NewGuid().ToString();
                    d.CreatedDt = d.UpdatedDt = DateTime.Now;
                });
            // The forms are asked for with no signed-in user, and the expected result is "ok".
            var answer = Service(null).BtGetComplianceForms();
            // Sorting by DocType fixes the order; the expectation pairs DocType values 1, 2 and 3
            // with the trimmed names.
            return answer.result + "|" + string.Join(",", answer.data.OrderBy(d => d.DocType).Select(d => d.DocType + "=" + d.Description + "."));
        }

        /// <summary>
        /// Submit_SAFECareForm by a user of the patient's site naming as the form's images one
        /// of the patient's images and one of a patient of another site (both files on disk);
        /// returns the images the new form's referral holds.
        /// </summary>
        public static string SafeCareImages()
        {
            Site site = AddSite("Clinic" + Tag());
            User staff = AddSiteStaff(site);
            Patient patient = AddPatient(site, "SI-" + Tag(), staff);
            Site otherSite = AddSite("Other" + Tag());
            User otherStaff = AddSiteStaff(otherSite);
            Patient otherPatient = AddPatient(otherSite, "SO-" + Tag(), otherStaff);
            Document own = AddDocument(patient, null, staff, Image, "own.png");
            Document foreign = AddDocument(otherPatient, null, otherStaff, Image, "other.png");
            foreach (var d in new[] { Tuple.Create(patient.PatientID, "own.png"), Tuple.Create(otherPatient.PatientID, "other.png") })
            {
                // This overload builds the path from a patient id and a file name. Both images get
                // a file, so only the user's access, not a missing file, can keep the other
                // patient's image out.
                string path = Load(db => SecondOpinionBus.Instance.GetDocumentPathName(d.Item1, d.Item2));
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, new byte[] { 1 });
            }
            // Both answers use field "Images" in section "iInfo", and each one names a single
            // document id.
            var answers = new List<Ws.MAIDRequestClass.MAIDAnswers>
            {
                new Ws.MAIDRequestClass.MAIDAnswers { DbFieldId = "Images", Value = own.DocumentID.ToString(), SectionId = "iInfo" },
                new Ws.MAIDRequestClass.MAIDAnswers { DbFieldId = "Images", Value = foreign.DocumentID.ToString(), SectionId = "iInfo" }
            };
            // Passing -1 for both the document id and the referral id submits a new form; the
            // ReferralId in the answer is the referral that the next line inspects.
            int referralId = Service(staff).Submit_SAFECareForm(new Ws.MAIDRequestClass { DocumentId = -1, PatientId = patient.PatientID, ReferralId = -1, Answers = answers }).ReferralId;
            // Only documents of the image type on that referral count, compared by Description;
            // AddDocument set each Description to the file name, and the expectation is "own.png"
            // alone.
            return string.Join(",", Load(db => db.Documents.Where(d => d.Referral.ReferralID == referralId && d.DocumentType.GUID == Image).Select(d => d.Description).ToList()).OrderBy(x => x, StringComparer.Ordinal));
        }

        /// <summary>
        /// Submit_MAIDClinicalNote of a new note on a patient without a referral (as the note page
        /// opened on a patient posts it); returns the answer's referral id and the stored note's
        /// description and text.
        /// </summary>
        public static string MaidClinicalNoteWithoutReferral()
        {
            Site site = AddSite("Clinic" + Tag());
            User staff = AddSiteStaff(site);
            Patient patient = AddPatient(site, "CN-" + Tag(), staff);
            var answers = new List<Ws.MAIDRequestClass.MAIDAnswers>
            {
                new Ws.MAIDRequestClass.MAIDAnswers { DbFieldId = "NoteType", Value = "Visit", SectionId = "iInfo" },
                new Ws.MAIDRequestClass.MAIDAnswers { DbFieldId = "ClinicalNote", Value = "Seen today", SectionId = "iInfo" }
            };
            var answer = Service(staff).Submit_MAIDClinicalNote(new Ws.MAIDRequestClass { DocumentId = -1, PatientId = patient.PatientID, ReferralId = -1, Answers = answers });
            // ToList runs the query first, so the navigation and the concatenation happen in
            // memory while the scope is still open. Single requires exactly one note for the new
            // document.
            return answer.ReferralId + "|" + Load(db => db.MAIDClinicalNotes.Where(n => n.Document.DocumentID == answer.DocumentId).ToList().Select(n => n.Document.Description + "/" + n.ClinicalNote).Single());
        }
    }

    /// <summary>
    /// Each host class names its own database, and that name also names its temporary site folder.
    /// </summary>
    public class ViewerFormsHost : WsHost { public ViewerFormsHost() : base("so_test_ws_viewerforms") { } }

    /// <summary>
    /// xUnit builds one ViewerFormsHost for this class and passes it to every test, so the site and
    /// database are set up once for all of them.
    /// </summary>
    public class ViewerFormsTests : IClassFixture<ViewerFormsHost>
    {
        readonly ViewerFormsHost _Site;
        public ViewerFormsTests(ViewerFormsHost site) { _Site = site; }

        [Fact]
        public void ImageViewerListsThePatientsImagesAndOnlyPublicOnesToPublicOnlyUsers()
        {
            // The admin sees the scan, then the photo; the public-only viewer sees just the scan;
            // the anonymous request gets zero images.
            Assert.Equal("True/True/Chest pain/-1/True//forms/image-form.aspx?id=N,True/False//-1/False//forms/uploadfile-form.aspx?id=N|True|0", _Site.Run("ImageViewerList"));
        }

        [Fact]
        public void MaidSitesListTheMinistrySitesUnderTheMaidParent()
        {
            Assert.Equal("MAID Region//closed/No Expiration Date/,MCSS South/P//No Expiration Date/,MOH East/P//2030-Jan-15/", _Site.Run("MaidSites", "none"));
        }

        [Fact]
        public void MaidSitesMarkedForDisplayAreTheOnlyOnesListed()
        {
            Assert.Equal("MCSS South/P//No Expiration Date/false", _Site.Run("MaidSites", "some"));
        }

        [Fact]
        public void MaidSitesNeedASignedInUser()
        {
            Assert.Equal("User is not authenticated.", _Site.Run("MaidSitesAnonymous"));
        }

        [Fact]
        public void ComplianceFormTypesAreTheTypesWithTheComplianceCodes()
        {
            Assert.Equal("ok|1=Compliance Form.,2=Sanitation Form.,3=Cleaning Form.", _Site.Run("ComplianceFormTypes"));
        }

        [Fact]
        public void SafeCareFormCopiesOnlyImagesOfPatientsTheUserMayAccess()
        {
            Assert.Equal("own.png", _Site.Run("SafeCareImages"));
        }

        [Fact]
        public void MaidClinicalNoteIsSavedOnAPatientWithoutAReferral()
        {
            Assert.Equal("-1|Clinical Note - Visit/Seen today", _Site.Run("MaidClinicalNoteWithoutReferral"));
        }
    }
}
