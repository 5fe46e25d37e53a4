/*
 * Builds the site tree, group node, image viewer and site list scenarios that SiteTreeTests runs
 * through SiteTreeHost. Each scenario adds tagged sites, patients, groups and documents, then
 * calls a GetJstree*, GetSites or image viewer method as one user or as none. It flattens the
 * answer into a string, and Replace calls strip the tag and run-specific ids, so one fixed
 * expected value fits every run.
 */
using System;
using System.Linq;
using SecondOpinion;
using Xunit;
using Ws = SecondOpinion.ws.utility;

namespace WebService.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// These are two fixed document type GUIDs passed to AddDocument by the scenarios below.
        /// </summary>
        const string UploadToPatient = "bccb038e-8dd2-431a-aaad-99e125e352dc", Image = "8796565b-dc2f-47ea-a1b9-3db50ea4af6a";

        /// <summary>
        /// Renders nodes depth first as comma-separated data, adding a node's children in brackets
        /// only when it has any. A root "Root" with one childless child "Child" gives
        /// "Root[Child]".
        /// </summary>
        static string Tree(Ws.JstreeSiteData[] nodes)
        {
            return string.Join(",", nodes.Select(n => n.data + (n.children == null || n.children.Length == 0 ? "" : "[" + Tree(n.children) + "]")));
        }

        /// <summary>
        /// A root site with a child site and a patient with a referral and two documents, one in the
        /// child site; returns the root's node of GetJstreeSites, of GetJstreeDocuments (with its
        /// document count) and, for a group of two patients, the group's node under the "Patients" site of
        /// GetJstreeSitesWithStudies.
        /// </summary>
        public static string SiteTrees()
        {
            string t = Tag();
            User admin = AddUser("a" + t, "serviceadmin");
            Site root = AddSite("Root" + t), child = AddChildSite(root, "Child" + t);
            Patient patient = AddPatient(root, "P" + t, admin), other = AddPatient(child, "Q" + t, admin);
            // Per the expected string, this referral appears in the document tree as the node
            // "Knee" under its patient.
            Referral referral = Add<Referral>((r, db) => { r.Patient = db.Patients.Single(p => p.PatientID == patient.PatientID); r.Author = db.Users.Single(u => u.UserID == admin.UserID); r.Summary = "Knee#ENCOUNTER#12"; r.CreatedDt = r.UpdatedDt = DateTime.Now; });
            AddDocument(patient, referral, admin, Image, "knee.jpg");
            // The second document belongs to the child site's patient and has no referral; the
            // root's count is expected to be 2.
            AddDocument(other, null, admin, UploadToPatient, "note.txt");

            var sites = Service(admin).GetJstreeSites(null).Single(n => n.data == root.Name);
            // The document tree labels a site with its id in parentheses, which the return value
            // rewrites to "(r)".
            var docs = Service(admin).GetJstreeDocuments(null).Single(n => n.data == root.Name + " (" + root.SiteID + ")");
            // The result of GetJstreeSitesWithStudies is searched for a site node named
            // "Patients", so one is added only when none exists yet.
            if (!Load(db => db.Sites.Any(s => s.Name == "Patients"))) AddSite("Patients");
            Add<Group>((g, db) => { g.Name = "Group" + t; g.Patients.Add(db.Patients.Single(p => p.PatientID == patient.PatientID)); g.Patients.Add(db.Patients.Single(p => p.PatientID == other.PatientID)); g.CreatedDt = g.UpdatedDt = DateTime.Now; });
            // The expected "Group/0" means this two-patient group has rel "Group" and no child
            // nodes under "Patients".
            var group = Service(admin).GetJstreeSitesWithStudies(new Ws.JsTreesRqWithPatientData()).First(n => n.data == "Patients").children.Single(n => n.data == "Group" + t);
            // Strips the run-specific parts: the child site id with its underscore, the tag, and
            // the root id in parentheses.
            return (Tree(new[] { sites }) + "|" + Tree(new[] { docs })).Replace(child.SiteID + "_", "").Replace(t, "").Replace("(" + root.SiteID + ")", "(r)")
                + "|" + docs.attr.TotalEncounters + "|" + group.attr.rel + "/" + group.children.Length;
        }

        /// <summary>
        /// A group of one patient and one user under the "Patients" site of
        /// GetJstreeSitesWithStudies; returns its node and number of children.
        /// </summary>
        public static string GroupOfOneUser()
        {
            string t = Tag();
            User admin = AddUser("m" + t, "serviceadmin");
            Patient patient = AddPatient(AddSite("Clinic" + t), "M" + t, admin);
            if (!Load(db => db.Sites.Any(s => s.Name == "Patients"))) AddSite("Patients");
            // The admin is the group's only user; the expected "Group/0" shows that user does not
            // appear as a child of the group node.
            Add<Group>((g, db) => { g.Name = "Pair" + t; g.Patients.Add(db.Patients.Single(p => p.PatientID == patient.PatientID)); g.Users.Add(db.Users.Single(u => u.UserID == admin.UserID)); g.CreatedDt = g.UpdatedDt = DateTime.Now; });
            var group = Service(admin).GetJstreeSitesWithStudies(new Ws.JsTreesRqWithPatientData()).First(n => n.data == "Patients").children.Single(n => n.data == "Pair" + t);
            return group.attr.rel + "/" + group.children.Length;
        }

        /// <summary>
        /// GetImagesForAdvImageViewerClass by a patient id and by a tree document id ("Document_n");
        /// returns the image files (not the text file) with url, metadata and tool state, and the errors.
        /// </summary>
        public static string ViewerImages()
        {
            string t = Tag();
            User admin = AddUser("v" + t, "serviceadmin");
            Patient patient = AddPatient(AddSite("Clinic" + t), "V" + t, admin);
            Document image = AddDocument(patient, null, admin, UploadToPatient, "scan.png");
            // Both documents use the upload type, and the viewer is expected to list the png and
            // leave out the text file.
            AddDocument(patient, null, admin, UploadToPatient, "letter.txt");
            var byPatient = Service(admin).GetImagesForAdvImageViewerClass(new Ws.GetImagesForAdvImageViewerClassRequest { id = patient.PatientID.ToString() });
            // This request names one document as "Document_" plus its id, and Single below
            // requires exactly one file back.
            var byDocument = Service(admin).helloDanFileUpload(new Ws.GetImagesForAdvImageViewerClassRequest { id = "Document_" + image.DocumentID });
            // Each file is flattened into an id-match flag, tooltip, url with the id replaced by
            // n, metadata joined by semicolons without the tag, and tool state. The error counts
            // follow.
            return string.Join(",", byPatient.files.Select(f => (f.docId == image.DocumentID) + "/" + f.tooltip + "/" + f.url.Replace("did=" + image.DocumentID, "did=n") + "/" + string.Join(";", f.metadata).Replace(t, "") + "/" + f.toolstate))
                + "|" + byPatient.errors.Count + "|" + byDocument.files.Single().docId.Equals(image.DocumentID) + "|" + byDocument.errors.Count;
        }

        /// <summary>
        /// The image list of a patient asked by a site user of the patient's site (not an admin),
        /// by a user whose security group holds other patients only, and with no one signed in.
        /// </summary>
        public static string ViewerRefused(string who)
        {
            string t = Tag();
            User admin = AddUser("w" + t, "serviceadmin");
            Site site = AddSite("Clinic" + t);
            Patient patient = AddPatient(site, "W" + t, admin);
            User asking = AddUser("u" + t, "siteuser");
            Add<Group>((g, db) =>
            {
                g.Name = "Team" + t;
                // In every case the user is on the patient's site. Only "team" makes the group a
                // security group and restricts the user by it, while the group holds no patients.
                g.IsSecurityGroup = who == "team";
                g.Users.Add(db.Users.Single(u => u.UserID == asking.UserID));
                db.Users.Single(u => u.UserID == asking.UserID).Sites.Add(db.Sites.Single(s => s.SiteID == site.SiteID));
                if (who == "team") db.Users.Single(u => u.UserID == asking.UserID).RestrictedByGroups.Add(g);
                g.CreatedDt = g.UpdatedDt = DateTime.Now;
            });
            // For "nobody" the service gets no user. Each case is expected to return no file list
            // and a single error whose first line is compared.
            var r = Service(who == "nobody" ? null : asking).GetImagesForAdvImageViewerClass(new Ws.GetImagesForAdvImageViewerClassRequest { id = patient.PatientID.ToString() });
            return (r.files == null ? "none" : r.files.Count.ToString()) + "|" + r.errors.Single().Split('\n')[0];
        }

        /// <summary>
        /// GetJstreeSites for a site user of one of two root sites, and with no one signed in.
        /// </summary>
        public static string SitesOfUser()
        {
            string t = Tag();
            Site mine = AddSite("Mine" + t), notMine = AddSite("Other" + t);
            User user = AddUser("s" + t, "siteuser");
            // The site link is committed in its own unit of work before the service reads it.
            using (var uow = new UnitOfWorkScope())
            {
                uow.DbContext.Users.Single(u => u.UserID == user.UserID).Sites.Add(uow.DbContext.Sites.Single(s => s.SiteID == mine.SiteID));
                uow.SaveChanges();
            }
            string seen = string.Join(",", Service(user).GetJstreeSites(null).Select(n => n.data.Replace(t, "")));
            // The signed-out call is expected to throw, and its message becomes the second field;
            // "served" would show it did not throw.
            try { Service(null).GetJstreeSites(null); return seen + "|served"; }
            catch (Exception e) { return seen + "|" + e.Message; }
        }

        /// <summary>
        /// GetSites for a site user of two child sites under two different root sites.
        /// </summary>
        public static string ChildSitesOfUser()
        {
            string t = Tag();
            Site first = AddChildSite(AddSite("RootA" + t), "SubA" + t), second = AddChildSite(AddSite("RootB" + t), "SubB" + t);
            User user = AddUser("k" + t, "siteuser");
            using (var uow = new UnitOfWorkScope())
            {
                var u = uow.DbContext.Users.Single(x => x.UserID == user.UserID);
                u.Sites.Add(uow.DbContext.Sites.Single(s => s.SiteID == first.SiteID));
                u.Sites.Add(uow.DbContext.Sites.Single(s => s.SiteID == second.SiteID));
                uow.SaveChanges();
            }
            // Expected "False|SubA,SubB": no error, and both child sites are listed despite their
            // different roots.
            var r = Service(user).GetSites(false);
            // A null Sites becomes an empty list and titles are sorted, so the order of the answer
            // does not affect the result.
            return r.HasError + "|" + string.Join(",", (r.Sites ?? new Ws.JstreeSiteData[0]).Select(n => n.title.Replace(t, "")).OrderBy(x => x));
        }
    }

    public class SiteTreeHost : WsHost { public SiteTreeHost() : base("so_test_ws_sitetree") { } }

    public class SiteTreeTests : IClassFixture<SiteTreeHost>
    {
        readonly SiteTreeHost _Site;
        public SiteTreeTests(SiteTreeHost site) { _Site = site; }

        [Fact]
        public void SiteDocumentAndGroupTreesListTheSitesPatientsAndGroups()
        {
            Assert.Equal("Root[Child]|Root (r)[Child,LastP,FirstP ()[Knee]]|2|Group/0", _Site.Run("SiteTrees"));
        }

        [Fact]
        public void GroupOfOneUserIsNotItsOwnChild()
        {
            Assert.Equal("Group/0", _Site.Run("GroupOfOneUser"));
        }

        [Fact]
        public void ImageViewerListsTheImagesOfAPatientOrOfADocument()
        {
            Assert.Equal("True/scan.png/http://127.0.0.1/documenthandler.ashx?did=n&size=l&speed=3&style=1/FirstV LastV (V);scan.png (03/05/2024)/{\"zoom\":2}|0|True|0", _Site.Run("ViewerImages"));
        }

        [Theory]
        [InlineData("site", "none|You are not allowed to get the documents of other users!")]
        [InlineData("team", "none|You don't have access to this patient's files")]
        [InlineData("nobody", "none|User is not logged in.")]
        public void ImageViewerRefusesOtherUsersAndTeamsAndTheSignedOut(string who, string expected)
        {
            Assert.Equal(expected, _Site.Run("ViewerRefused", who));
        }

        [Fact]
        public void SiteTreeShowsOnlyTheUsersSitesAndNeedsASignIn()
        {
            Assert.Equal("Mine|User is not logged in.", _Site.Run("SitesOfUser"));
        }

        [Fact]
        public void SiteTreeListsChildSitesOfDifferentRoots()
        {
            Assert.Equal("False|SubA,SubB", _Site.Run("ChildSitesOfUser"));
        }
    }
}
