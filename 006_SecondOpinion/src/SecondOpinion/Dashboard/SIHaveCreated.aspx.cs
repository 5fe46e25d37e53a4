/*
 * Lists the current user's shares for one dashboard tab. Page_Load calls loadList on every load.
 * loadList queries shares through the overridable MyShares, which filters by author here, orders
 * them newest first, formats each into a serializable row, and binds the rows to the ListView. The
 * unit of work closes before binding, so the bound rows hold only strings and IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


namespace SecondOpinion.Dashboard
{
    /// <summary>
    /// Dashboard tab "tabSIHCreated": the shares the user has created, newest first (SIHaveClaimed:
    /// the ones the user has claimed).
    /// </summary>
    public class SIHaveCreated : SOBasePage
    {
        private IList<ShareInfo> shares;

        protected HtmlForm form1;
        protected ListView lstvShares;

        [Serializable]
        private class ShareInfo
        {
            public string Name { get; set; }
            public string CreatedDt { get; set; }
            public int ShareID { get; set; }
            public string ExpireDate { get; set; }
            public string DaysLeft { get; set; }
            public string Active { get; set; }
            public string ActiveString { get; set; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            loadList();
        }

        /// <summary>
        /// Subclasses replace only this filter; ordering and formatting stay in loadList.
        /// </summary>
        protected virtual IQueryable<Share> MyShares(UnitOfWorkScope unitOfWork, int userID)
        {
            return unitOfWork.DbContext.Shares.Where(s => s.AuthorId == userID);
        }

        private void loadList()
        {
            using (UnitOfWorkScope unitOfWork = new UnitOfWorkScope())
            {
                int userID = CurrentUserID;
                // ToList runs the query before Select, so the date formatting, Math.Max and
                // DateTime.Now happen in memory, not in the database query. DaysLeft counts whole
                // calendar days and is clamped at 0: a share expiring tomorrow shows 1, and one
                // that expired last week shows 0.
                shares = MyShares(unitOfWork, userID).OrderByDescending(s => s.CreatedDt).ToList()
                    .Select(s => new ShareInfo
                    {
                        Name = s.Name,
                        CreatedDt = s.CreatedDt.ToString("MM/dd/yyyy"),
                        ShareID = s.ShareID,
                        ExpireDate = s.Expiration.ToString("MM/dd/yyyy"),
                        DaysLeft = Math.Max(0, (s.Expiration.Date - DateTime.Now.Date).Days).ToString(),
                        Active = s.Active ? "~/images/active-16.png" : "~/images/inactive-16.png",
                        ActiveString = s.Active ? "TRUE" : "FALSE"
                    }).ToList();
            }

            lstvShares.DataSource = shares;
            lstvShares.DataBind();
        }
    }
}
