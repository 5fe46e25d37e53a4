/*
 * Returns the community files that the session's user may see, as sorted display rows. The user is
 * looked up from the session's UserID, and their accessible sites come from the business layer.
 * Every community file is loaded and filtered in memory against those sites. The matching files
 * are then mapped to response rows.
 */
using LanraZo.Util;
using LanraZo.Web;
using Newtonsoft.Json;
using SecondOpinion;
using SecondOpinion.DataModel;
using SecondOpinion.Dal;
using SecondOpinion.Bus;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SecondOpinion.bStrap.patientPortal.ws
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class MessageManagementWS : System.Web.Services.WebService
    {
        [WebMethod(EnableSession = true)]
        public List<GetAllCommunityFilesResponseClass> GetAllCommunityFiles(GetAllCommunityFilesRequestClass request)
        {
            var result = new List<GetAllCommunityFilesResponseClass>();
            using (var uow = new UnitOfWorkScope())
            {
                // A missing session value becomes 0.
                int currentUserID = Session["UserID"] == null ? 0 : System.Convert.ToInt32(Session["UserID"]);
                var cUser = uow.DbContext.Users.Where(x => x.UserID == currentUserID).FirstOrDefault();
                var usites = SecondOpinionBus.Instance.GetUserAccessibleSites(cUser);
                var allfiles = uow.DbContext.CommunityFiles.ToList();
                var fliteredfiles = new List<CommunityFile>();
                foreach (var x in allfiles)
                {
                    if (x.propagate)
                    {
                        // A propagated file also matches when its site is one of the user's sites
                        // or a descendant of one of them.
                        if (usites.Any(y => x.Site.SiteID == y.SiteID || SecondOpinionBus.Instance.IsDescendantOfSite(y.SiteID, x.Site.SiteID))) //propagate to nested sites too
                        {
                            fliteredfiles.Add(x);
                        }
                    }
                    else
                    {
                        // A file with no site matches when its owner is the current user. This
                        // test sits inside Any over usites, so it passes only when the user has at
                        // least one accessible site.
                        if (usites.Any(y => (x.Site == null) ? x.MyOwner.UserID == cUser.UserID : y.SiteID == x.Site.SiteID))
                        {
                            fliteredfiles.Add(x);
                        }
                    }
                }
                if (fliteredfiles.Count > 0)
                {
                    // Ordering by the bool puts personal "My" rows first, because true sorts after
                    // false and the order is descending. The rest follow by site name, then by
                    // description.
                    result = fliteredfiles.Select(x => new GetAllCommunityFilesResponseClass(x)).OrderByDescending(x => x.SiteName == "My").ThenBy(x => x.SiteName).ThenBy(x => x.Description).ToList();
                }
            }
            return result;
        }

        public class GetAllCommunityFilesRequestClass
        {
            public int CurrentUserID { get; set; }
        }

        public class GetAllCommunityFilesResponseClass
        {
            public string Description { get; set; }
            public string CommFileID { get; set; }
            public string SiteName { get; set; }
            public bool CanDelete { get; set; }

            public GetAllCommunityFilesResponseClass() { }

            public GetAllCommunityFilesResponseClass(CommunityFile x)
            {
                Description = x.Description;
                // The ID is prefixed with "CommFile_", so ID 42 becomes "CommFile_42".
                CommFileID = "CommFile_" + x.CommunityFileID.ToString();
                SiteName = x.Site == null ? "My" : x.Site.Name;
                // Deletion is offered only for files that have an owner.
                CanDelete = x.MyOwner == null ? false : true;
            }
        }
    }
}
