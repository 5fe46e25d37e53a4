/*
 * Shows which users claimed a given share. Page_Load reads the share ID from the request, and
 * loadList fetches the users linked to that share. Each user becomes a display row with a name
 * and, if the user is a patient, the patient's visible ID. The rows are bound to a list view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SecondOpinion.Dashboard
{
    public partial class ShareClaimedByList : SOBasePage
    {
       protected void Page_Load(object sender, EventArgs e)
       {
          Security.VerifyUserSignedIn();
          // Stays -1 when the shareid parameter is absent. A value that isn't an integer makes
          // Int32.Parse throw.
          int shareID = -1;
          if (Request["shareid"] != null)
             shareID = Int32.Parse(Request["shareid"]);
          loadList(shareID);
       }


       [Serializable]
       private class ShareClaimedByInfo
       {
          public ShareClaimedByInfo(User user)
          {
             Username = user.UserName;
             using (UnitOfWorkScope s = new UnitOfWorkScope())
             {
                if (user != null)
                {
                   // Gives "Last, First", with the visible ID added in parentheses when a Patient
                   // is linked to this user, e.g. "Doe, Jane (P12)".
                   Name = string.Concat(user.LastName, ", ", user.FirstName);
                   Patient patient = s.DbContext.Patients.Where(x => x.PatientUser.UserID == user.UserID).FirstOrDefault();
                   if (patient != null)
                      Name = string.Concat(Name, " (", patient.VisibleID, ")");
                }
             }
          }

          public string Username { get; set; }
          public string Name { get; set; }
       }

       private void loadList(int shareID)
       {
          List<ShareClaimedByInfo> users = null;
          using (UnitOfWorkScope s = new UnitOfWorkScope())
          {
             // As the dashboard lists a user's own shares: only the share's author, or a service admin, sees who claimed it.
             int userID = CurrentUserID;
             // Roles is a comma-separated string, and each entry must equal "serviceadmin"
             // exactly.
             bool isServiceAdmin = CurrentUser.Roles.Split(',').Contains("serviceadmin");
             List<User> l = s.DbContext.Users.Where(u => u.Shares.Any(us => us.ShareID == shareID && (isServiceAdmin || us.AuthorId == userID))).ToList();
             // Each ShareClaimedByInfo opens its own UnitOfWorkScope for the patient lookup, so
             // this runs one extra query per claiming user.
             users = l.Select(x => new ShareClaimedByInfo(x)).ToList();
             lstvShareClaimedBy.DataSource = users;
             lstvShareClaimedBy.DataBind();
          }
       }
    }
}
