/*
 * Default code-behind for an error page; its load handler does nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using MiteRen;

namespace MiteRen.Error
{
    public partial class _404 : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
