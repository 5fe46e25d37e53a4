/*
 * Page with an empty Page_Load; it adds no server-side logic beyond SOBasePage.
 */
using System;

namespace SecondOpinion.bStrap2.help
{
    public partial class devicenotworking : SOBasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
