/*
 * Answers a versioned Web API GET for patient registration with a small HTML page; the request is
 * logged, and the status and body depend only on whether an MRN was supplied.
 */
using log4net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Http;

namespace SecondOpinion.RESTApi.Controllers.v11
{
    public class PatientRegistrationController : ApiController
    {
		private ILog _Log = SecondOpinionBus.Instance.Log;
        
        public HttpResponseMessage Get(string MRN)
        {
			// These defaults stand for a null or empty MRN. Any non-empty MRN switches both to OK
			// and a success page, with no further check of its content.
			System.Net.HttpStatusCode responseStatusCode = System.Net.HttpStatusCode.BadRequest;
            string responseContent = "<html><body><h2>Bad Request!</h2></body></html>";

            _Log.Debug("V11 PatientRegistrationController GET MRN=" + MRN);
            if (!string.IsNullOrEmpty(MRN))
            {
                responseStatusCode = System.Net.HttpStatusCode.OK;
                responseContent = "<html><body><h2>Success!</h2></body></html>";
            }

            return new HttpResponseMessage(responseStatusCode)
            {
                Content = new StringContent(responseContent, Encoding.UTF8, "text/html")
            };
        }
    }
}
