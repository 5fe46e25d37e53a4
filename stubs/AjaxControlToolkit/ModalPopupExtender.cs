// Stand-in for AjaxControlToolkit's ModalPopupExtender (not served by any registry), as 006
// (account, AssignDocControl, ContactInfoUserControl) and 009 (ContactInfoUserControl) use it:
// the PopupControlID control is hidden and shown centred over the page when the target is
// clicked, or at once when the server called Show().
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace AjaxControlToolkit
{
    public class ModalPopupExtender : ExtenderControlBase
    {
        bool _show;

        public string PopupControlID { get; set; }

        public void Show() { _show = true; }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            Control popup = FindNear(PopupControlID);
            if (popup == null) return;
            CssStyleCollection style = popup is WebControl ? ((WebControl)popup).Style
                                     : popup is HtmlControl ? ((HtmlControl)popup).Style : null;
            if (style != null)
            {
                style["display"] = "none";
                style["position"] = "fixed";
                style["left"] = "50%";
                style["top"] = "50%";
                style["transform"] = "translate(-50%,-50%)";
                style["z-index"] = "10001";
            }
            Control target = FindNear(TargetControlID);
            RegisterStartupScript("mpe", "(function(p,t,s){var pe=document.getElementById(p);if(!pe)return;" +
                "function open(){pe.style.display='block';return false;}" +
                "var te=t&&document.getElementById(t);if(te)te.onclick=open;if(s)open();})('" +
                HttpUtility.JavaScriptStringEncode(popup.ClientID) + "','" +
                (target == null ? "" : HttpUtility.JavaScriptStringEncode(target.ClientID)) + "'," + (_show ? "true" : "false") + ");");
        }
    }
}
