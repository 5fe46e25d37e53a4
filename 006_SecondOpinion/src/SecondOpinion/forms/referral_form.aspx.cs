using System;
using System.Web;
using System.Web.UI;

namespace SecondOpinion.forms
{
    /// <summary>
    /// The page of the seeded Referral type (referral-form.aspx): hosts the ReferralForm control,
    /// which opens a referral by ID (id) or creates one for a patient (pidt=Patient, pid).
    /// </summary>
    public partial class referral_form : SOFormBasePage
    {
        protected ScriptManager ScriptManager1;
        protected ReferralForm ReferralForm;

        protected void Page_Load(object sender, EventArgs e)
        {
            ReferralForm.FormClose += ReferralForm_FormClose;
            ProcessRequest();
        }

        protected override void OpenObject(int objectID)
        {
            ReferralForm.TabID = TabName;
            ReferralForm.OpenObject(objectID);
        }

        protected override void CreateObject(IDType parentIDType, int parentID)
        {
            ReferralForm.TabID = TabName;
            ReferralForm.CreateObject(parentIDType, parentID);
        }

        void ReferralForm_FormClose(object sender, SOFormBaseUserControl.FormEventArgs e)
        {
            RaiseFormCloseForDocument();
        }
    }
}
