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
        /// The service as a request of no signed-in user reaches it (an anonymous identity, as the
        /// forms module leaves it).
        /// </summary>
        static Ws Anonymous()
        {
            var service = Service(null);
            System.Web.HttpContext.Current.User = new System.Security.Principal.GenericPrincipal(new System.Security.Principal.GenericIdentity(""), new string[0]);
            return service;
        }

        static Ws.saveCategoriesRequest Pick(string name, string value, string parentName = null, string parentValue = null)
        {
            return new Ws.saveCategoriesRequest { CategoryName = name, CategoryValue = value, ParentCategoryName = parentName, ParentCategoryValue = parentValue, MetaData = "m-" + value };
        }

        /// <summary>
        /// saveCategories of two values of a list (the second under the first) then GetCategory of
        /// that list; returns the values in the answer's order, their metadata and the stored
        /// parent link.
        /// </summary>
        public static string SavePickList(string signedIn)
        {
            User user = AddUser("c" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteadmin");
            string list = "Conditions" + Guid.NewGuid().ToString("N").Substring(0, 6);
            (signedIn == "yes" ? Service(user) : Anonymous()).saveCategories(new[] { Pick(list, "Zeta"), Pick(list, "Alpha", list, "Zeta") });
            var answer = Service(user).GetCategory(list);
            bool linked = Load(db => db.Categories.Where(c => c.Name == list && c.Value == "Zeta").SelectMany(c => c.Categories).Any(c => c.Value == "Alpha"));
            return string.Join(",", answer.Categories.Select(c => c.Value + "/" + c.MetaData)) + "|" + linked;
        }

        /// <summary>
        /// A list whose name holds "_" keeps one value: saving it twice replaces the value.
        /// </summary>
        public static string SaveSingleValue()
        {
            User user = AddUser("s" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteadmin");
            string list = "Default_" + Guid.NewGuid().ToString("N").Substring(0, 6);
            Service(user).saveCategories(new[] { Pick(list, "First") });
            Service(user).saveCategories(new[] { Pick(list, "Second") });
            return string.Join(",", Load(db => db.Categories.Where(c => c.Name == list).Select(c => c.Value).ToList()));
        }

        /// <summary>
        /// removeCategories of one value, then of the whole list (no value); returns what is left
        /// after each.
        /// </summary>
        public static string RemovePickList()
        {
            User user = AddUser("r" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteadmin");
            string list = "Meds" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var service = Service(user);
            service.saveCategories(new[] { Pick(list, "A"), Pick(list, "B") });
            service.removeCategories(new[] { Pick(list, "A") });
            string afterOne = string.Join(",", Load(db => db.Categories.Where(c => c.Name == list).Select(c => c.Value).ToList()));
            service.removeCategories(new[] { Pick(list, null) });
            return afterOne + "|" + Load(db => db.Categories.Count(c => c.Name == list));
        }

        /// <summary>
        /// AddNewSpecialty of two names, then the specialty picker's GetSpecialities: returns
        /// whether each comes back with its name and id.
        /// </summary>
        public static string SpecialtyPicker()
        {
            var service = Service(AddUser("p" + Guid.NewGuid().ToString("N").Substring(0, 6), "siteadmin"));
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            service.AddNewSpecialty("Cardio" + tag);
            service.AddNewSpecialty("Derma" + tag);
            var answer = service.GetSpecialities(0).Specialties;
            return string.Join(",", new[] { "Cardio", "Derma" }.Select(n => answer.Any(s => s.Name == n + tag && s.SpecialtyID == Load(db => db.Specialties.Single(x => x.Name == n + tag).SpecialtyID))));
        }
    }

    public class PickListHost : WsHost { public PickListHost() : base("so_test_ws_picklists") { } }

    public class PickListTests : IClassFixture<PickListHost>
    {
        readonly PickListHost _Site;
        public PickListTests(PickListHost site) { _Site = site; }

        [Fact]
        public void SavedValuesComeBackSortedWithTheirParent()
        {
            Assert.Equal("Alpha/m-Alpha,Zeta/m-Zeta|True", _Site.Run("SavePickList", "yes"));
        }

        [Fact]
        public void NothingIsSavedWithoutASignedInUser()
        {
            Assert.Equal("|False", _Site.Run("SavePickList", "no"));
        }

        [Fact]
        public void SingleValueListIsOverwritten()
        {
            Assert.Equal("Second", _Site.Run("SaveSingleValue"));
        }

        [Fact]
        public void RemovingByValueThenByName()
        {
            Assert.Equal("B|0", _Site.Run("RemovePickList"));
        }

        [Fact]
        public void SpecialtyPickerGetsIdsAndNames()
        {
            Assert.Equal("True,True", _Site.Run("SpecialtyPicker"));
        }
    }
}
