/*
 * Test page that loads the phone numbers control with a null collection and 0 on every request,
 * including postbacks, to exercise it with no collection passed.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace SecondOpinion.test
{
    public partial class testPh : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e) {
            PhoneNumbersControl.LoadPhoneNumbers((System.Collections.Generic.ICollection<PhoneNumber>) null, 0);
        }
    }
}
