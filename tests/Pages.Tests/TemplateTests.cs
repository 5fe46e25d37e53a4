/*
 * Runs template scenarios inside the hosted site's application domain through SiteHost.Run. Each
 * scenario stores users, sites or templates through UnitOfWorkScope, drives template.aspx or
 * templateResults.aspx through the Web helpers, then returns what it found as a "|"-joined string
 * for the xUnit tests to compare. All tests of the class share one TemplateHost fixture and so one
 * database, which is why the scenarios add random suffixes to the names they create.
 */
using System;
using System.Linq;
using System.Web.UI.WebControls;
using SecondOpinion;
using Xunit;

namespace Pages.Tests
{
    public static partial class Scenarios
    {
        /// <summary>
        /// An admin opens template.aspx for a new template of a site and submits it with the
        /// given name; returns the stored templates of that name.
        /// </summary>
        public static string SaveTemplate(string name)
        {
            // The six-character Guid suffix keeps user names unique in the shared database, and
            // the "tadmin" prefix is what the StartsWith check in the readback looks for.
            User admin = AddUser("tadmin" + Guid.NewGuid().ToString("N").Substring(0, 6), "serviceadmin");
            // The site name carries the length of the template name: "Knee Consult" has 12
            // characters, which gives "Template Site 12", the name the test expects.
            Site site = AddSite("Template Site " + name.Length);
            var ctx = Web.Context("template.aspx", "parentId=" + site.SiteID, null, admin);
            var page = Web.Page<template>();
            Web.Process(page, ctx);
            var type = Web.Field<DropDownList>(page, "ddlType");
            // The item is added before it is selected, so that setting SelectedValue finds a
            // matching entry.
            type.Items.Add(new ListItem("Referral", "Referral"));
            type.SelectedValue = "Referral";
            Web.Field<TextBox>(page, "txtName").Text = name;
            Web.Field<TextBox>(page, "txtBody").Text = "<p>See <a href=\"http://guide.test/knee\">the guide</a></p>";
            Web.Field<RadioButton>(page, "rbDescendants").Checked = true;
            // The submit handler is called directly rather than through a posted-back request.
            Web.Invoke(page, "btnSubmit_Click", page, EventArgs.Empty);
            // If no template of this name was stored, string.Join returns "", which is the result
            // RefusesANameWithMarkup expects. Otherwise each template reads as Type;site
            // name;propagate;whether the author is a "tadmin" user;Body.
            using (var uow = new UnitOfWorkScope())
                return string.Join("|", uow.DbContext.Templates.Where(t => t.Name == name).ToList()
                    .Select(t => t.Type + ";" + t.Site.Name + ";" + t.propagate + ";" + t.Author.UserName.StartsWith("tadmin") + ";" + t.Body));
        }

        /// <summary>
        /// An admin opens his own template, kept for him and not for a site; returns the name shown.
        /// </summary>
        public static string OpenUserTemplate()
        {
            User admin = AddUser("tuser" + Guid.NewGuid().ToString("N").Substring(0, 6), "serviceadmin");
            int id;
            using (var uow = new UnitOfWorkScope())
            {
                Template t = uow.DbContext.Create<Template>();
                t.Name = "My note";
                t.Body = "<p>Note</p>";
                t.Type = "Referral";
                // User and Author are both the admin, and no Site is set, so this is a template
                // kept for a user.
                t.User = t.Author = uow.DbContext.Users.Single(u => u.UserID == admin.UserID);
                t.CreatedDt = t.UpdatedDt = t.AlertStartDate = t.AlertEndDate = DateTime.Now;
                uow.DbContext.Add(t);
                uow.SaveChanges();
                // TemplateID is read after SaveChanges, once the store has assigned it.
                id = t.TemplateID;
            }
            var ctx = Web.Context("template.aspx", "id=" + id, null, admin);
            var page = Web.Page<template>();
            Web.Process(page, ctx);
            return Web.Field<TextBox>(page, "txtName").Text;
        }

        /// <summary>
        /// A site user of one site opens the site template list (templateResults.aspx, as
        /// selectFromTemplates.aspx frames it) of his own site or of another one, each site holding a
        /// template; returns the names listed.
        /// </summary>
        public static string SiteTemplatesOfOwnOrOtherSite(string whose)
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 6);
            User user = AddUser("tsite" + tag, "siteuser");
            Site mine = AddSite("Mine " + tag), other = AddSite("Other " + tag);
            using (var uow = new UnitOfWorkScope())
            {
                // Only the first site is linked to the user, so the "other" case asks for a site
                // the user does not belong to.
                uow.DbContext.Users.Single(u => u.UserID == user.UserID).Sites.Add(uow.DbContext.Sites.Single(s => s.SiteID == mine.SiteID));
                foreach (Site site in new[] { mine, other })
                {
                    Template t = uow.DbContext.Create<Template>();
                    t.Name = site == mine ? "Mine note" : "Other note";
                    t.Body = "<p>Note</p>";
                    t.Type = "Referral";
                    t.isAllSpecialties = true;
                    t.Site = uow.DbContext.Sites.Single(s => s.SiteID == site.SiteID);
                    t.Author = uow.DbContext.Users.Single(u => u.UserID == user.UserID);
                    t.CreatedDt = t.UpdatedDt = t.AlertStartDate = t.AlertEndDate = DateTime.Now;
                    uow.DbContext.Add(t);
                }
                uow.SaveChanges();
            }
            // The value of whose picks which site's ID goes into the query string.
            var ctx = Web.Context("templateResults.aspx", "siteID=" + (whose == "mine" ? mine : other).SiteID + "&templateType=Referral&siteTemplates=1", null, user);
            var page = Web.Page<templateResults>();
            Web.Process(page, ctx);
            // The rows' type is not fixed here, so each row's Name is read through reflection.
            var rows = ((System.Collections.IEnumerable)Web.Field<ListView>(page, "lstvTemplates").DataSource).Cast<object>();
            return string.Join("|", rows.Select(o => o.GetType().GetProperty("Name").GetValue(o)));
        }
    }

    /// <summary>
    /// The class gets its own database, and the SpecialtyVariation setting is added to the
    /// generated web.config.
    /// </summary>
    public class TemplateHost : SiteHost { public TemplateHost() : base("so_test_pages_template", "<add key=\"SpecialtyVariation\" value=\"Default\" />") { } }

    public class TemplateTests : IClassFixture<TemplateHost>
    {
        readonly TemplateHost _Site;
        public TemplateTests(TemplateHost site) { _Site = site; }

        [Fact]
        public void SavesTheTemplateForTheSiteWithLinksOpeningNewTabs()
        {
            // The expected body has target='_blank' added to the link, so saving rewrites links in
            // the body to open in a new tab.
            Assert.Equal("Referral;Template Site 12;True;True;<p>See <a target='_blank' href=\"http://guide.test/knee\">the guide</a></p>",
                _Site.Run("SaveTemplate", "Knee Consult"));
        }

        [Fact]
        public void RefusesANameWithMarkup()
        {
            Assert.Equal("", _Site.Run("SaveTemplate", "Knee <b>"));
        }

        [Fact]
        public void OpensAUserTemplateThatHasNoSite()
        {
            Assert.Equal("My note", _Site.Run("OpenUserTemplate"));
        }

        [Theory]
        [InlineData("mine", "Mine note")]
        [InlineData("other", "")]
        public void ListsSiteTemplatesOnlyOfTheUsersOwnSite(string whose, string listed)
        {
            Assert.Equal(listed, _Site.Run("SiteTemplatesOfOwnOrOtherSite", whose));
        }
    }
}
