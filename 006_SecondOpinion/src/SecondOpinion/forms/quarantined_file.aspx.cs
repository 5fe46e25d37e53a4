/*
 * Page code-behind deriving from SOBasePage, with an empty load handler.
 */
using System;
using System.Web;
using SecondOpinion.ws;

namespace SecondOpinion.forms
{
    public class quarantined_file : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

    }
}
