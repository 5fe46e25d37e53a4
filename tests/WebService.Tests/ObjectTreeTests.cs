/*
 * Builds an author, a site and a patient, then calls GetObjectInfo as the chosen user and flattens
 * the answer to a pipe-joined string or "error". ObjectTreeHost gives these tests the database
 * so_test_ws_tree, and each test runs the scenario by name and compares its string.
 */
using SecondOpinion;
using Xunit;

namespace WebService.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// GetObjectInfo of a patient, asked by a service admin or by a site user of no site.
        /// </summary>
        public static string PatientNode(string roles)
        {
            User author = AddUser("author", "serviceadmin");
            Patient patient = AddPatient(AddSite("Clinic"), "V-17", author);
            // For any other role, a second user with that role and no site is created.
            User asking = roles == "serviceadmin" ? author : AddUser("outsider", roles);
            var r = Service(asking).GetObjectInfo("Patient", patient.PatientID);
            // For example, "Patient_12|FirstV-17 LastV-17|V-17|/forms/Intake_form.aspx?id=12".
            return r.HasError
                ? "error"
                : r.Info.ElementID + "|" + r.Info.Name + "|" + r.Info.Detail + "|" + r.Info.URL;
        }
    }

    public class ObjectTreeHost : WsHost { public ObjectTreeHost() : base("so_test_ws_tree") { } }

    public class ObjectTreeTests : IClassFixture<ObjectTreeHost>
    {
        readonly ObjectTreeHost _Site;
        public ObjectTreeTests(ObjectTreeHost site) { _Site = site; }

        [Fact]
        public void PatientNodeCarriesNameVisibleIdAndForm()
        {
            string node = _Site.Run("PatientNode", "serviceadmin");
            Assert.Matches(@"^Patient_\d+\|FirstV-17 LastV-17\|V-17\|/forms/Intake_form\.aspx\?id=\d+$", node);
        }

        [Fact]
        public void UserWithoutAccessGetsAnError()
        {
            Assert.Equal("error", _Site.Run("PatientNode", "siteuser"));
        }
    }
}
