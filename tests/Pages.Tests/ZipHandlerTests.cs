using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using SecondOpinion;
using Xunit;

namespace Pages.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// A patient with a document of its own and one under a referral, both files on disk;
        /// ZipHandler.ashx exports the patient (as viewer, a user who sees public items only);
        /// returns the archive's entry names and the first entry's text.
        /// </summary>
        public static string ZipExport(string viewOnlyPublic)
        {
            User user = AddUser("zipper" + viewOnlyPublic, "serviceadmin");
            using (var uow = new UnitOfWorkScope())
            {
                uow.DbContext.Users.Single(u => u.UserID == user.UserID).ViewOnlyPublicAttr = viewOnlyPublic == "true";
                uow.SaveChanges();
            }
            Site site = AddSite("Zip Site " + viewOnlyPublic);
            Patient patient = AddPatient(site, "Pat", "Smith", "Z-" + viewOnlyPublic);
            AddStoredDocuments(patient);
            var ctx = Web.Context("ZipHandler.ashx", "exportList=Patient_" + patient.PatientID, null, user);
            Web.Invoke(new ZipHandler(), "ProcessRequest", ctx);
            using (var zip = new ZipFile(new MemoryStream(Web.Sent)))
            {
                var entries = zip.Cast<ZipEntry>().ToList();
                string first = new StreamReader(zip.GetInputStream(entries[0])).ReadToEnd();
                return string.Join("|", entries.Select(e => e.Name)) + "#" + first;
            }
        }

        /// <summary>
        /// Two stored files of the patient and their documents: note.txt ("Intake", public) on the
        /// patient and scan.txt ("Chest X/ray") on a referral; returns the referral's document.
        /// </summary>
        static Document AddStoredDocuments(Patient patient)
        {
            string dir = Path.Combine(System.Configuration.ConfigurationManager.AppSettings["documentsPath"], patient.PatientID.ToString());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "note.txt"), "intake text");
            File.WriteAllText(Path.Combine(dir, "scan.txt"), "scan text");
            using (var uow = new UnitOfWorkScope())
            {
                Patient p = uow.DbContext.Patients.Single(x => x.PatientID == patient.PatientID);
                Referral r = uow.DbContext.Create<Referral>();
                r.Patient = p;
                r.Summary = "Chest";
                r.CreatedDt = r.UpdatedDt = new DateTime(2024, 1, 1, 10, 0, 0);
                uow.DbContext.Add(r);
                Document scan = null;
                foreach (var d in new[] { new { File = "note.txt", Description = "Intake", Referral = (Referral)null, Public = true }, new { File = "scan.txt", Description = "Chest X/ray", Referral = r, Public = false } })
                {
                    Document doc = uow.DbContext.Create<Document>();
                    doc.Patient = p;
                    doc.Referral = d.Referral;
                    doc.FileName = d.File;
                    doc.Description = d.Description;
                    doc.isPublicViewable = d.Public;
                    doc.DocumentType = uow.DbContext.DocumentTypes.First();
                    doc.CreatedDt = doc.UpdatedDt = new DateTime(2024, 1, 2, 3, 4, 0);
                    uow.DbContext.Add(doc);
                    scan = doc;
                }
                uow.SaveChanges();
                return scan;
            }
        }

        /// <summary>
        /// A patient's two documents (as in ZipExport) exported by the ids the site tree gives (its site,
        /// the patient, the referral and the referral's document), once by a user of another site and
        /// once by a user of the patient's site; returns the number of files in each archive.
        /// </summary>
        public static string ZipExportByOutsiderAndMember()
        {
            Site site = AddSite("Zip Own Site");
            Patient patient = AddPatient(site, "Ann", "Own", "Z-own");
            User outsider = AddUser("zipoutsider", "siteuser"), member = AddUser("zipmember", "siteuser");
            Document scan = AddStoredDocuments(patient);
            using (var uow = new UnitOfWorkScope())
            {
                uow.DbContext.Users.Single(u => u.UserID == member.UserID).Sites.Add(uow.DbContext.Sites.Single(x => x.SiteID == site.SiteID));
                uow.SaveChanges();
            }
            string list = "Site_" + site.SiteID + ",Patient_" + patient.PatientID + ",Referral_" + scan.Referral.ReferralID + ",Document_" + scan.DocumentID;
            return string.Join(";", new[] { outsider, member }.Select(user =>
            {
                var ctx = Web.Context("ZipHandler.ashx", "exportList=" + list, null, user);
                Web.Invoke(new ZipHandler(), "ProcessRequest", ctx);
                int files = 0;
                using (var zip = new ZipInputStream(new MemoryStream(Web.Sent)))
                    while (zip.GetNextEntry() != null)
                        files++;
                return files.ToString();
            }));
        }

        /// <summary>
        /// An image document whose photo was taken turned (EXIF orientation 6, stored 40x20); a patient
        /// user opens Fix/OrientationFix.aspx; returns the stored image's size afterwards.
        /// </summary>
        public static string OrientationFixOpenedByPatient()
        {
            User user = AddUser("orientpatient", "patientuser");
            Patient patient = AddPatient(AddSite("Orient Site"), "Ori", "Turn", "Z-turn");
            string dir = Path.Combine(System.Configuration.ConfigurationManager.AppSettings["documentsPath"], patient.PatientID.ToString());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "turned.jpg");
            byte[] jpeg;
            using (var bmp = new System.Drawing.Bitmap(40, 20))
            using (var ms = new MemoryStream())
            {
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                jpeg = ms.ToArray();
            }
            // APP1 "Exif" with a little-endian TIFF whose IFD0 holds only Orientation (0x0112) = 6.
            byte[] app1 = { 0xFF, 0xE1, 0, 34, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0, (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0, 1, 0, 0x12, 0x01, 3, 0, 1, 0, 0, 0, 6, 0, 0, 0, 0, 0, 0, 0 };
            File.WriteAllBytes(file, jpeg.Take(2).Concat(app1).Concat(jpeg.Skip(2)).ToArray());
            using (var uow = new UnitOfWorkScope())
            {
                Document doc = uow.DbContext.Create<Document>();
                doc.Patient = uow.DbContext.Patients.Single(x => x.PatientID == patient.PatientID);
                doc.FileName = "turned.jpg";
                doc.Description = "Photo";
                doc.DocumentType = uow.DbContext.DocumentTypes.Single(t => t.GUID == "8796565b-dc2f-47ea-a1b9-3db50ea4af6a");
                doc.CreatedDt = doc.UpdatedDt = DateTime.Now;
                uow.DbContext.Add(doc);
                uow.SaveChanges();
            }
            var ctx = Web.Context("Fix/OrientationFix.aspx", "", null, user);
            Web.Process(Web.Page<SecondOpinion.Fix.OrientationFix>(), ctx);
            using (var image = System.Drawing.Image.FromFile(file))
                return image.Width + "x" + image.Height;
        }
    }

    public class ZipHandlerHost : SiteHost { public ZipHandlerHost() : base("so_test_pages_zip", "<add key=\"documentsPath\" value=\"{site}/docs\" />") { } }

    public class ZipHandlerTests : IClassFixture<ZipHandlerHost>
    {
        readonly ZipHandlerHost _Site;
        public ZipHandlerTests(ZipHandlerHost site) { _Site = site; }

        [Fact]
        public void ArchiveHoldsThePatientsFilesBySiteAndReferral()
        {
            Assert.Equal("Zip Site false/Pat Smith (Z-false)/01-02-2024_03_04_Intake.txt"
                + "|Zip Site false/Pat Smith (Z-false)/Chest [01-01-2024_10_00_00]/01-02-2024_03_04_Chest X-ray.txt#intake text",
                _Site.Run("ZipExport", "false"));
        }

        [Fact]
        public void ViewerOfPublicItemsGetsOnlyPublicFiles()
        {
            Assert.Equal("Zip Site true/Pat Smith (Z-true)/01-02-2024_03_04_Intake.txt#intake text", _Site.Run("ZipExport", "true"));
        }

        [Fact]
        public void ExportsOnlyWhatTheUserMayAccess()
        {
            // Site, patient, referral and document: 2 + 2 + 1 + 1 files for the site's user, none for another site's.
            Assert.Equal("0;6", _Site.Run("ZipExportByOutsiderAndMember"));
        }

        [Fact]
        public void OrientationFixIsNotRunForAPatient()
        {
            Assert.Equal("40x20", _Site.Run("OrientationFixOpenedByPatient"));
        }
    }
}
