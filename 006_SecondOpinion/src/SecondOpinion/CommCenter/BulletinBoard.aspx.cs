/*
 * Builds the bulletin board for the user in the session. Page_Load asks GetBulletinBoardData for a
 * list of BulletinBoardDisplay rows and binds that one list to both the desktop and the mobile
 * repeater. GetBulletinBoardData works inside a single unit-of-work scope: it loads templates of
 * the four bulletin types, keeps those the user may access, marks each as read or unread from the
 * user's read records, and maps them to display rows. TransformTemplateTypeToBBType strips the
 * type prefix for display, and GetBulletinTypeBadgeClass maps a type name to a CSS badge class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace SecondOpinion.CommCenter
{
    public partial class BulletinBoard : Page
    {
        /// <summary>
        /// One display row per bulletin, filled from a template. Type holds the short name without
        /// the "BB" prefix, so it matches the names GetBulletinTypeBadgeClass expects.
        /// </summary>
        public class BulletinBoardDisplay
        {
            public string Type { get; set; }
            public string Title { get; set; }
            public DateTime PostedDate { get; set; }
            public DateTime ExpiresDate { get; set; }
            public string Summary { get; set; }
            public string Url { get; set; }
            public bool IsRead { get; set; }
            public int ID { get; set; }
        }

        /// <summary>
        /// Reads the user ID from session state, falling back to -1 when the UserID key is absent.
        /// Convert.ToInt32 throws if the stored value cannot be converted to an int.
        /// </summary>
        public int CurrentUserID
        {
            get
            {
                if (Session["UserID"] != null)
                {
                    return Convert.ToInt32(Session["UserID"]);
                }

                return -1;
            }
        }

        /// <summary>
        /// Runs on every load, postbacks included, so each request queries the database again and
        /// rebinds both repeaters.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            // Retrieve the user's bulletin board data and bind it to the desktop and mobile repeaters
            List<BulletinBoardDisplay> bulletinBoardInformation = GetBulletinBoardData();
  
            // The same list instance feeds both repeaters, so the desktop and mobile layouts
            // always show identical items in identical order.
            rptBulletinDesktop.DataSource = bulletinBoardInformation;
            rptBulletinDesktop.DataBind();

            rptBulletinMobile.DataSource = bulletinBoardInformation;
            rptBulletinMobile.DataBind();
        }

        /// <summary>
        /// Returns an empty list, not null, when there are no matching templates or no user row
        /// matches CurrentUserID. Each step narrows the templates and then reuses their IDs for the
        /// read-status lookup.
        /// </summary>
        private List<BulletinBoardDisplay> GetBulletinBoardData()
        {
            List<BulletinBoardDisplay> bulletins = new List<BulletinBoardDisplay>();

            // The return sits inside the using block. Every query is materialized with ToList
            // before the scope is disposed, so the returned rows never depend on the open unit of
            // work.
            using (var uow = new UnitOfWorkScope())
            {
                // Find templates that we'll consider for the bulletin.
                // Note: We're assuming the types will stay in the format "BB<type>", so I'm using some string trimming to convert it to the
                // format of the bulletin type, e.g., "BBInformation" into "Information".

                List<Template> candidateTemplates =
                    uow.DbContext.Templates
                    .Where(x =>
                        ((x.Type == "BBInformation") ||
                        (x.Type == "BBEvent") ||
                        (x.Type == "BBAnnouncement") ||
                        (x.Type == "BBTraining"))
                        )
                        .ToList();

                // Skips the user and read-record lookups entirely when no bulletin-type templates
                // exist.
                if (candidateTemplates != null && candidateTemplates.Count > 0)
                {
                    // We'll need to have this to look up some info about templates specific to the user.
                    var bulletinViewingUser = uow.DbContext.Users.Where(x => x.UserID == this.CurrentUserID).FirstOrDefault();

                    // If CurrentUserID is -1 or has no matching user row, this branch is skipped
                    // and the board stays empty.
                    if (bulletinViewingUser != null)
                    {
                        // filter out templates that can't even be seen by the user who's looking at the board.
                        candidateTemplates = candidateTemplates.Where(x =>
                            SecondOpinionBus.Instance.UserHasAccessToTemplate(bulletinViewingUser, x)).ToList();

                        // The IDs gathered here limit the read-record query to bulletins the user
                        // can actually see.
                        if (candidateTemplates != null)
                        {
                            // Time to pull out the read/unread information.
                            var accessibleTemplateIds = candidateTemplates.Select(x => x.TemplateID).ToList<int>();

                            // Find the records that have templateid in the list of accessible ids and that have the current user
                            // marked as having read them.
                            var readBulletins = uow.DbContext.BulletinBoardUserReads.Where(
                                x =>
                                    (x.UserId == bulletinViewingUser.UserID) &&
                                    ((x.IsRead == true) && (accessibleTemplateIds.Contains(x.TemplateId)))
                                ).Select(x => x.TemplateId).Distinct().ToList();

                            // Distinct already drops duplicate read records for the same template.
                            // The HashSet gives constant-time lookups when each display row's
                            // IsRead is set below.
                            var readTemplateIdSet = new HashSet<int>(readBulletins);

                            // Okay, yay, now we can actually build the data set for display.
                            bulletins = candidateTemplates.Select(x => new BulletinBoardDisplay()
                            {
                                Type = BulletinBoard.TransformTemplateTypeToBBType(x.Type),
                                Title = x.Name,
                                ID = x.TemplateID,
                                IsRead = readTemplateIdSet.Contains(x.TemplateID),
                                PostedDate = x.CreatedDt,
                                ExpiresDate = x.AlertEndDate,
                                Url = "BulletinDetails.aspx?id=" + x.TemplateID,
                                Summary = x.Summary
                            }).ToList();
                        }
                    }
                }

                return bulletins;
            }
        }

        /// <summary>
        /// Drops the first two characters of the stored type. For example, "BBTraining" becomes
        /// "Training". A string shorter than two characters makes Substring throw
        /// ArgumentOutOfRangeException, and null throws NullReferenceException. Here it is only
        /// called with the four types filtered above.
        /// </summary>
        public static string TransformTemplateTypeToBBType(string templateType)
        {
            return templateType.Substring(2, templateType.Length - 2);
        }

        private List<BulletinBoardDisplay> GetBulletinBoardTestData()
        {
            List<BulletinBoardDisplay> bulletinBoardInformation = new List<BulletinBoardDisplay>();

            BulletinBoardDisplay bulletin = new BulletinBoardDisplay();

            bulletin.Type = "Announcement";
            bulletin.Title = "Some Announcment Title";
            bulletin.ExpiresDate = DateTime.Now.AddDays(1);
            bulletin.PostedDate = DateTime.Now.AddDays(-10);
            bulletin.Summary = "This line is a summary of this Announcement item.";
            bulletin.Url = "BulletinDetails.aspx?id=123";
            bulletin.IsRead = false;
            bulletin.ID = 1;
            bulletinBoardInformation.Add(bulletin);

            bulletin = new BulletinBoardDisplay();
            bulletin.Type = "Event";
            bulletin.Title = "Some Event Title";
            bulletin.ExpiresDate = DateTime.Now.AddDays(-2);
            bulletin.PostedDate = DateTime.Now.AddDays(-4);
            bulletin.Summary = "This line is a summary of this Event item.";
            bulletin.Url = "BulletinDetails.aspx?id=123";
            bulletin.IsRead = true;
            bulletinBoardInformation.Add(bulletin);

            bulletin = new BulletinBoardDisplay();
            bulletin.Type = "Information";
            bulletin.Title = "Some Information Title";
            bulletin.ExpiresDate = DateTime.Now.AddDays(5);
            bulletin.PostedDate = DateTime.Now.AddDays(-1);
            bulletin.Summary = "This line is a summary of this Information item.";
            bulletin.Url = "BulletinDetails.aspx?id=123";
            bulletin.IsRead = true;
            bulletinBoardInformation.Add(bulletin);

            // Extra suff to test overflow/hide responsive reactions for narrowing window.
                        bulletin = new BulletinBoardDisplay();
                        bulletin.Type = "Announcement";
                        bulletin.Title = "Some Announcment Title. How long should this be allowed to go? Should we truncate? Should we just show the whole thing?";
                        bulletin.ExpiresDate = DateTime.Now.AddDays(1);
                        bulletin.PostedDate = DateTime.Now.AddDays(-10);
                        bulletin.Summary = "This line is a summary of this Announcement item. How long should this be allowed to go? Should we truncate? Should we just show the whole thing?";
                        bulletin.Url = "BulletinDetails.aspx?id=123";
                        bulletin.IsRead = false;
                        bulletinBoardInformation.Add(bulletin);

                        bulletin = new BulletinBoardDisplay();
                        bulletin.Type = "Event";
                        bulletin.Title = "Some Event Title. How long should this be allowed to go? Should we truncate? Should we just show the whole thing?";
                        bulletin.ExpiresDate = DateTime.Now.AddDays(-2);
                        bulletin.PostedDate = DateTime.Now.AddDays(-4);
                        bulletin.Summary = "This line is a summary of this Event item. How long should this be allowed to go? Should we truncate? Should we just show the whole thing?";
                        bulletin.Url = "BulletinDetails.aspx?id=123";
                        bulletin.IsRead = false;
                        bulletinBoardInformation.Add(bulletin);

                        bulletin = new BulletinBoardDisplay();
                        bulletin.Type = "Information";
                        bulletin.Title = "Some Information Title. How long should this be allowed to go? Should we truncate? Should we just show the whole thing?";
                        bulletin.ExpiresDate = DateTime.Now.AddDays(5);
                        bulletin.PostedDate = DateTime.Now.AddDays(-1);
                        bulletin.Summary = "This line is a summary of this Info item. How long should this be allowed to go? Should we truncate? Should we just show the whole thing?";
                        bulletin.Url = "BulletinDetails.aspx?id=123";
                        bulletin.IsRead = false;
                        bulletinBoardInformation.Add(bulletin);

            bulletin = new BulletinBoardDisplay();
            bulletin.Type = "Information";
            bulletin.Title = "abc";
            bulletin.ExpiresDate = DateTime.Now.AddDays(5);
            bulletin.PostedDate = DateTime.Now.AddDays(-1);
            bulletin.Summary = "123";
            bulletin.Url = "BulletinDetails.aspx?id=123";
            bulletin.IsRead = true;
            bulletinBoardInformation.Add(bulletin);

            bulletin = new BulletinBoardDisplay();
            bulletin.Type = "Training";
            bulletin.Title = "Some Training Title";
            bulletin.ExpiresDate = DateTime.Now.AddDays(5);
            bulletin.PostedDate = DateTime.Now.AddDays(-1);
            bulletin.Summary = "This line is a summary of this Training item.";
            bulletin.Url = "BulletinDetails.aspx?id=123";
            bulletin.IsRead = true;
            bulletinBoardInformation.Add(bulletin);

            bulletin = new BulletinBoardDisplay();
            bulletin.Type = "Training";
            bulletin.Title = "Signup for scheduler training before its too late!";
            bulletin.ExpiresDate = DateTime.Now.AddDays(2);
            bulletin.PostedDate = DateTime.Now.AddDays(-12);
            bulletin.Summary = "If you would like to take part in this training session to learn how to use the scheduler, then please sign up before the expiration date.";
            bulletin.Url = "BulletinDetails.aspx?id=123";
            bulletin.IsRead = true;
            bulletinBoardInformation.Add(bulletin);

            return bulletinBoardInformation;
        }

        /// <summary>
        /// Takes an object and converts it with Convert.ToString, so a bound value can be passed in
        /// without a cast. Matching is case-insensitive and ignores surrounding whitespace. For
        /// example, " Event " becomes "event", which returns "bulletin-badge-event".
        /// </summary>
        public static string GetBulletinTypeBadgeClass(object typeObj)
        {
            string type = Convert.ToString(typeObj).Trim().ToLowerInvariant();

            switch (type)
            {
                case "information":
                    return "bulletin-badge-information";
                case "event":
                    return "bulletin-badge-event";
                case "announcement":
                    return "bulletin-badge-announcement";
                case "training":
                    return "bulletin-badge-training";
            }
            // Any type outside the four known names, including a null input, falls through to the
            // default badge class.
            return "bulletin-badge-default";
        }
    }
}
