/*
 * Script-callable web service that saves a named report query for authenticated users. SaveReport
 * copies the request's name and query onto a new Reporting entity, adds it through a unit-of-work
 * scope's context and commits. UserIsAuthenticated, itself exposed as a web method, checks the
 * current identity through HttpContextFactory.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using Korzh.EasyQuery.Services;
using System.Security.Principal;

namespace SecondOpinion.Reporting
{
    [WebService(Namespace = "http://reports.example/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.Web.Script.Services.ScriptService]
    [ToolboxItem(false)]
    public class Reporting1 : System.Web.Services.WebService
    {

        /// <summary>
        /// Deserialized request body; both properties are plain get/set wrappers and may arrive
        /// null.
        /// </summary>
        [Serializable]
        public class SaveReportRequest
        {
            private string _name;
            private string _query;

            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public string Query
            {
                get { return _query; }
                set { _query = value; }
            }
                
        }

        [WebMethod(EnableSession = true)]
        public void SaveReport(SaveReportRequest request)
        {
            // An unauthenticated call returns without saving and without any error to the caller.
            if (UserIsAuthenticated())
            {
                using (UnitOfWorkScope scope = new UnitOfWorkScope())
                {
                    Reporting reporting = new Reporting();
                    reporting.Name = request.Name;
                    reporting.Query = request.Query;

                    scope.DbContext.Add(reporting);
                    scope.DbContext.SaveChanges();
                }
            }
        }

        [WebMethod(EnableSession = true)]
        public bool UserIsAuthenticated()
        {
            return HttpContextFactory.Current.User.Identity.IsAuthenticated;
        }

    }
}
