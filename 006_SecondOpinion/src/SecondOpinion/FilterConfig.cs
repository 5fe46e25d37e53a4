/*
 * Registers HandleErrorAttribute globally, so every MVC action gets its exception handling.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.UI;

namespace SecondOpinion
{
    public class FilterConfig
    {

        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
