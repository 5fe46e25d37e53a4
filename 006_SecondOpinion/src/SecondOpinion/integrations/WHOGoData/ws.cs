/*
 * Provides a script-callable web service method that takes a visual id and returns the contact
 * that API.GetContactByVisualId finds for it.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Script.Serialization;
using SecondOpinion.integrations.WHOGoData;
using System.Data.Entity;

namespace SecondOpinion.integrations.WHOGoData
{
	[WebService(Namespace = "http://tempuri.org/")]
	[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
	[System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class ws : System.Web.Services.WebService
    {
        [WebMethod(EnableSession = true)]
        public WHOGDResponses.ContactResponse GetGoDataUser(GoDataRequest request)
        {
            // A null request throws here before any lookup is made.
            return API.GetContactByVisualId(request.VisualId);
        }

        /// <summary>
        /// Carries the method's single input value.
        /// </summary>
        [Serializable]
        public class GoDataRequest
        {
            public string VisualId { get; set; }
        }
    }
}
