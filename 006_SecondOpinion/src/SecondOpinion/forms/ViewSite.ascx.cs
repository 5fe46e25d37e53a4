/*
 * Read-only form that shows one site's name, id and creation date. OpenObject loads the site and
 * stores its id in ViewState, and the close button raises a form-close event that names this site
 * as the object and the root as its parent.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace SecondOpinion.forms
{
    public partial class ViewSite : SOFormBaseUserControl
    {
        public int SiteID
        {
            get
            {
                // The id is kept in ViewState so it survives postbacks; before OpenObject has run,
                // it reads as 0.
                if (ViewState["SiteID"] != null)
                    return Convert.ToInt32(ViewState["SiteID"]);

                return 0;
            }
            set
            {
                ViewState["SiteID"] = value;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public override void OpenObject(int objectID)
        {
            // Zero and negative ids are rejected before any lookup.
            if (!(objectID > 0))
                throw new ArgumentOutOfRangeException("objectID", "The ID of the site is required.");

            SiteID = objectID;

            using (new UnitOfWorkScope())
            {
                Site site = BasePage.Bus.Dal.GetSiteBySiteID(objectID);

                // A positive id with no matching row throws instead of showing empty labels.
                if (site == null)
                    throw new ApplicationException("Unable to find site ID " + objectID);

                lblName.Text = site.Name;
                lblSiteID.Text = site.SiteID.ToString();
                // The "d" format gives the short date pattern of the current culture.
                lblCreatedDt.Text = site.CreatedDt.ToString("d");
            }
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            using (new UnitOfWorkScope())
            {
                var args = new SOFormBaseUserControl.FormEventArgs();
                args.TabID = this.TabID;
                // The parent is the root with id 0, and the closed object is this site, identified
                // by the id stored in ViewState.
                args.ParentObjectID = 0;
                args.ParentObjectIDType = IDType.Root;
                args.ObjectID = this.SiteID;
                args.ObjectIDType = IDType.Site;

                this.RaiseFormClose(args);
            }
        }
    }
}
