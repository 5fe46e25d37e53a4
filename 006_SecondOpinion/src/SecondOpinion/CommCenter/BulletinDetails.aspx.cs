/*
 * Shows one bulletin item picked by the query-string id. Page_Load parses the id, GetBBItem reads
 * the matching template row and copies it into a BulletinBoardItemDisplay, and MarkBulletinRead
 * inserts or updates the user's read record when a user is in session. The results go into
 * protected properties that the page markup reads. LoadError fills the same properties with
 * fallback text, so both paths leave every display field set. Text fields are HTML-encoded; Body
 * is passed through unchanged as stored HTML.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;


namespace SecondOpinion.CommCenter
{
    public partial class BulletinDetails : System.Web.UI.Page
    {
        /// <summary>
        /// Returns -1 when the session holds no UserID. Page_Load treats -1 as "nobody signed in"
        /// and skips read tracking.
        /// </summary>
        public int CurrentUserID
        {
            get
            {
                if (Session["UserID"] != null)
                    return Convert.ToInt32(Session["UserID"]);
                else
                    return -1;
            }
        }

        protected int BulletinId { get; private set; }
        protected string TypeText { get; private set; }
        protected string TypeBadgeClass { get; private set; }
        protected string TitleText { get; private set; }
        protected string SummaryText { get; private set; }
        protected string PostedDateText { get; private set; }
        protected string ExpiresDateText { get; private set; }
        protected string BodyHtml { get; private set; }

        /// <summary>
        /// Steps run in order: parse the id, load the template, then record the read. Each failure
        /// path fills the display fields through LoadError, so the page always has values to show.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            int parsedId;
            if (!int.TryParse(Request.QueryString["id"], out parsedId))
            {
                LoadError();
                return;
            }

            // Must be set before GetBBItem, whose query filters on BulletinId.
            BulletinId = parsedId;

            BulletinDetails.BulletinBoardItemDisplay item = GetBBItem();
            if (item == null)
            {
                LoadError();
                return;
            }

            // Runs only after the item was found, so an id with no template never creates a read
            // row.
            if (CurrentUserID != -1)
                MarkBulletinRead(parsedId);

            // Type, title and summary are encoded here. BodyHtml below is not, so the markup
            // renders it as HTML.
            TypeText = HttpUtility.HtmlEncode(item.Type);
            TypeBadgeClass = BulletinBoard.GetBulletinTypeBadgeClass(item.Type);
            TitleText = HttpUtility.HtmlEncode(item.Title);
            SummaryText = HttpUtility.HtmlEncode(item.Summary);
            PostedDateText = item.PostedDate.ToString("MM/dd/yyyy");
            // An AlertEndDate equal to DateTime.MinValue, the unset default, shows as "None"
            // instead of 01/01/0001.
            ExpiresDateText = item.ExpiresDate != DateTime.MinValue ? item.ExpiresDate.ToString("MM/dd/yyyy") : "None";
            BodyHtml = item.Body;
        }

        private void LoadError()
        {
            TypeText = "Unavailable";
            TypeBadgeClass = "bulletin-badge-default";
            TitleText = "Bulletin Not Found";
            SummaryText = "This bulletin item could not be loaded.";
            PostedDateText = "-";
            ExpiresDateText = "-";
            BodyHtml = "<div class='alert alert-warning mb-0'>The selected bulletin item is no longer available.</div>";
        }

        private void MarkBulletinRead(int templateId)
        {
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // Looks up the existing read row for this user and template. A null result means
                // this is the first view.
                BulletinBoardUserRead bulletinRead = scope.DbContext.BulletinBoardUserReads.Where(x => x.UserId == CurrentUserID && x.TemplateId == templateId).FirstOrDefault();
                if (bulletinRead == null)
                {
                    bulletinRead = new BulletinBoardUserRead();
                    bulletinRead.UserId = CurrentUserID;
                    bulletinRead.TemplateId = templateId;
                    bulletinRead.IsRead = true;
                    bulletinRead.ReadDateTime = DateTime.Now;
                    // On a first read the startup script calls UpdateBulletinBoardCount in the
                    // browser. A repeat visit only refreshes the flag and timestamp and registers
                    // no script.
                    scope.DbContext.Add(bulletinRead);

                    string script = "UpdateBulletinBoardCount();";
                    System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "UpdateBulletinBoardCount", script, true);
                }
                else
                {
                    bulletinRead.IsRead = true;
                    bulletinRead.ReadDateTime = DateTime.Now;
                }

                // One SaveChanges call commits either the new row or the updated existing one.
                scope.SaveChanges();
            }
        }

        private BulletinBoardItemDisplay GetBBItem()
        {
            BulletinBoardItemDisplay item = null;
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                // Bulletins are stored as Template rows keyed by TemplateID. If none matches, item
                // stays null and Page_Load shows the error state.
                Template template = scope.DbContext.Templates.Where(x => x.TemplateID == BulletinId).FirstOrDefault();
                if (template != null)
                {
                    item = new BulletinBoardItemDisplay
                    {
                        Body = template.Body,
                        ExpiresDate = template.AlertEndDate,
                        PostedDate = template.CreatedDt,
                        Title = template.Name,
                        Type = BulletinBoard.TransformTemplateTypeToBBType(template.Type),
                        Summary = template.Summary
                    };
                }
            }
            return item;
        }

        /// <summary>
        /// Plain holder that copies the template fields Page_Load formats for display. Type is
        /// already mapped to a bulletin type.
        /// </summary>
        public class BulletinBoardItemDisplay
        {
            public string Type { get; set; }
            public string Title { get; set; }
            public string Summary { get; set; }
            public string Body { get; set; }
            public DateTime PostedDate { get; set; }
            public DateTime ExpiresDate { get; set; }
        }
    }
}
