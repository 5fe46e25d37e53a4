/*
 * Runs the bulletin details page for a user, either on a "BBEvent" template stored just before or
 * on an id no template was created for. It then reads the page's display properties by reflection
 * and counts the user's read rows for that id. The fixture gives the class its own database.
 */
using System;
using System.Linq;
using System.Reflection;
using SecondOpinion;
using Xunit;

namespace Pages.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// A user opens CommCenter/BulletinDetails.aspx for a bulletin (or an unknown id); returns
        /// what the page shows and whether the user's read row exists.
        /// </summary>
        public static string BulletinDetails(string known)
        {
            User user = AddUser("reader" + known, "siteuser");
            // Kept unless known is "true", so the page gets an id this scenario never stores.
            int id = 999999;
            if (known == "true")
                using (var uow = new UnitOfWorkScope())
                {
                    Template t = uow.DbContext.Create<Template>();
                    t.Name = "Flu clinic";
                    t.Type = "BBEvent";
                    t.Summary = "Shots on Friday";
                    t.Body = "<p>Come by</p>";
                    t.CreatedDt = t.UpdatedDt = new DateTime(2024, 10, 1);
                    uow.DbContext.Add(t);
                    uow.SaveChanges();
                    // Read after SaveChanges, once the store has assigned the key.
                    id = t.TemplateID;
                }
            var ctx = Web.Context("CommCenter/BulletinDetails.aspx", "id=" + id, null, user);
            var page = Web.Page<SecondOpinion.CommCenter.BulletinDetails>();
            Web.Process(page, ctx);
            // The properties are instance and non-public, so they are read by reflection after
            // processing, holding what the page set for display.
            Func<string, object> shown = n => typeof(SecondOpinion.CommCenter.BulletinDetails).GetProperty(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
            // A fresh scope sees what the page saved; only rows with IsRead for this user and id
            // count, so the result ends in 1 or 0.
            using (var uow = new UnitOfWorkScope())
                return shown("TitleText") + ";" + shown("SummaryText") + ";" + shown("PostedDateText") + ";" + shown("ExpiresDateText") + ";"
                    + uow.DbContext.BulletinBoardUserReads.Count(r => r.UserId == user.UserID && r.TemplateId == id && r.IsRead);
        }
    }

    public class BulletinHost : SiteHost { public BulletinHost() : base("so_test_pages_bulletin") { } }

    public class BulletinTests : IClassFixture<BulletinHost>
    {
        readonly BulletinHost _Site;
        public BulletinTests(BulletinHost site) { _Site = site; }

        [Fact]
        public void OpeningABulletinShowsItAndMarksItRead()
        {
            // The last field is the read count: 1 once the page has marked the bulletin read.
            Assert.Equal("Flu clinic;Shots on Friday;10/01/2024;None;1", _Site.Run("BulletinDetails", "true"));
        }

        [Fact]
        public void UnknownBulletinShowsNotFound()
        {
            // StartsWith leaves the read count unchecked.
            Assert.StartsWith("Bulletin Not Found;This bulletin item could not be loaded.;-;-;", _Site.Run("BulletinDetails", "false"));
        }
    }
}
