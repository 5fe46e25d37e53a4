/*
 * Runs the code-behind for a messages page. After the authentication check, it writes hidden form
 * fields for client script: the current user's ID, an optional topicId from the request and, when
 * the user has a patient record, patient-related values.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SecondOpinion;
using System.Reflection;

namespace SecondOpinion.bStrap2
{
    public partial class Messages : SOBasePage
    {
        private string _Version;

        /// <summary>
        /// The version is read from the executing assembly once per page instance and cached in
        /// _Version.
        /// </summary>
        public string Version { get { if (this._Version == null) { this._Version = Assembly.GetExecutingAssembly().GetName().Version.ToString(); } return this._Version; } }

        public User CurrentUser
        {
            // Each read calls GetUserByUserID again, and Page_Load reads it twice; it returns null
            // when the session holds no UserID.
            get
            {
                if (Session["UserID"] != null)
                {
                    int userID = Convert.ToInt32(Session["UserID"]);
                    return SecondOpinionBus.Instance.Dal.GetUserByUserID(userID);
                }
                return null;
            }
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            Security.VerifyUserIsAuthenticated();
            if (CurrentUser != null)
            {
                this.ClientScript.RegisterHiddenField("hfCurrentUserID", CurrentUser.UserID.ToString());
                if (Request["topicId"] != null)
                {
                    // The request value is written to the hidden field unchanged.
                    string topicId = Request["topicId"].ToString();
                    this.ClientScript.RegisterHiddenField("hfTopicId", topicId);
                }

                using (UnitOfWorkScope uow = new UnitOfWorkScope())
                {
                    // This finds the patient whose linked user matches CurrentUserID;
                    // FirstOrDefault gives null for users with no patient record, and that skips
                    // the patient fields.
                    Patient patient = uow.DbContext.Patients.Where(x => x.PatientUser.UserID == this.CurrentUserID).FirstOrDefault();
                    if (patient != null)
                    {
                        SetClientSideVariables(patient);
                    }
                }
            }
        }

        /// <summary>
        /// Page_Load calls this only with a non-null patient; the method itself does not check for
        /// null.
        /// </summary>
        public void SetClientSideVariables(Patient patient)
        {
            this.ClientScript.RegisterHiddenField("hfPatientID", patient.PatientID.ToString());
            this.ClientScript.RegisterHiddenField("hfCurrentUserID", this.CurrentUserID.ToString());
            this.ClientScript.RegisterHiddenField("hfShouldForceShowResourcesMenu", Bus.GetUsePatientPortalResourcesMenu().ToString());
        }
    }
}
