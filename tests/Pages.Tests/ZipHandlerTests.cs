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
            // The argument goes into the user name, site name and visible ID, so the two runs make
            // distinct records in one database.
            User user = AddUser("zipper" + viewOnlyPublic, "serviceadmin");
            using (var uow = new UnitOfWorkScope())
            {
                // Only the exact string "true" sets the flag.
                uow.DbContext.Users.Single(u => u.UserID == user.UserID).ViewOnlyPublicAttr = viewOnlyPublic == "true";
                uow.SaveChanges();
            }
            Site site = AddSite("Zip Site " + viewOnlyPublic);
            Patient patient = AddPatient(site, "Pat", "Smith", "Z-" + viewOnlyPublic);
            // Files are placed under documentsPath joined with the patient ID, which the host sets
            // to a docs folder of the site.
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
                // The referral's creation time appears in brackets in the name of its folder in
                // the archive.
                r.CreatedDt = r.UpdatedDt = new DateTime(2024, 1, 1, 10, 0, 0);
                uow.DbContext.Add(r);
                // One document is public and belongs to the patient alone. The other is not public
                // and sits under the referral, so a viewer of public items gets only the first.
                foreach (var d in new[] { new { File = "note.txt", Description = "Intake", Referral = (Referral)null, Public = true }, new { File = "scan.txt", Description = "Chest X/ray", Referral = r, Public = false } })
                {
                    Document doc = uow.DbContext.Create<Document>();
                    doc.Patient = p;
                    doc.Referral = d.Referral;
                    doc.FileName = d.File;
                    doc.Description = d.Description;
                    doc.isPublicViewable = d.Public;
                    // Any document type will do. First throws if none exists.
                    doc.DocumentType = uow.DbContext.DocumentTypes.First();
                    // This time forms the prefix of each entry name. The "/" in "Chest X/ray"
                    // comes out as "-" in the expected name.
                    doc.CreatedDt = doc.UpdatedDt = new DateTime(2024, 1, 2, 3, 4, 0);
                    uow.DbContext.Add(doc);
                }
                uow.SaveChanges();
            }
            var ctx = Web.Context("ZipHandler.ashx", "exportList=Patient_" + patient.PatientID, null, user);
            // The call goes through Invoke so that a response ending in a thread abort still
            // returns here.
            Web.Invoke(new ZipHandler(), "ProcessRequest", ctx);
            // Sent flushes the response first, so the archive is complete.
            using (var zip = new ZipFile(new MemoryStream(Web.Sent)))
            {
                var entries = zip.Cast<ZipEntry>().ToList();
                // Entry order decides which text is returned, and the expected values put the
                // intake note first.
                string first = new StreamReader(zip.GetInputStream(entries[0])).ReadToEnd();
                return string.Join("|", entries.Select(e => e.Name)) + "#" + first;
            }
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
    }
}
