/*
 * Patient-portal message page that hands the signed-in user's ID, and any topicId from the
 * request, to client script as hidden fields; nothing is registered when the session has no user.
 */
using System;

namespace SecondOpinion.bStrap.patientPortal
{
    public partial class MessageManagement : System.Web.UI.Page
    {
        private string _Version;
        public string Version
        {
            get
            {
                // Read once per page instance from the executing assembly, then reused.
                if (_Version == null)
                {
                    _Version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
                return _Version;
            }
        }
        //---
        public User CurrentUser
        {
            get
            {
                if (Session["UserID"] != null)
                {
                    // Each access of CurrentUser does a new lookup, so Page_Load queries the user
                    // more than once.
                    int uid = Convert.ToInt32(Session["UserID"]);
                    return SecondOpinionBus.Instance.Dal.GetUserByUserID(uid);
                }
                else return null;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (CurrentUser != null)
            {
                ClientScript.RegisterHiddenField("hfCurrentUserID", CurrentUser.UserID.ToString());
                if (Request["topicId"] != null)
                {
                    String topicId = Request["topicId"].ToString();
                    ClientScript.RegisterHiddenField("hfTopicId", topicId);
                }
            }
        }
    }
}
