/*
 * Code-behind for a page whose Page_Load is empty, so the page renders from its markup alone.
 */
using System;
using System.Web.UI;

namespace SecondOpinion.forms
{
    public partial class mental_restraining_order : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        // end Page_Load
    }
} // end SecondOpinion.forms
