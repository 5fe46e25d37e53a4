// Stand-in for the AjaxControlToolkit (not served by any registry): the common base of the
// extenders 006/009/010 declare. An extender adds behaviour to the control named by TargetControlID.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public abstract class ExtenderControlBase : Control
    {
        public string TargetControlID { get; set; }

        // Looks the ID up in each naming container from this control's outwards, as ASP.NET does.
        protected Control FindNear(string id)
        {
            if (string.IsNullOrEmpty(id)) return null;
            for (Control c = NamingContainer; c != null; c = c.NamingContainer)
            {
                Control found = c.FindControl(id);
                if (found != null) return found;
            }
            return null;
        }

        protected void RegisterStartupScript(string key, string script)
        {
            ScriptManager.RegisterStartupScript(this, GetType(), key + ClientID, script, true);
        }
    }
}
