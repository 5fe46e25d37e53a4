/*
 * Holds an error message and an HTTP status for an API response. The constructor fills both only
 * for Unauthorized, with error text "Unauthorized", and for OK, with an empty error. Any other
 * status leaves Error null and ReturnStatus at its default of 0 until SetStatus is called.
 * ReturnStatus can be set publicly but read only within the assembly.
 */
using System.Net;

namespace SecondOpinion.RESTApi
{
    public class aResponse : iResponse
    {
        private string _Error;
        public string Error
        {
            get { return _Error; }
            set { _Error = value; }
        }

        private HttpStatusCode _HttpStatus;
        public HttpStatusCode ReturnStatus
        {
            internal get { return _HttpStatus; }
            set { _HttpStatus = value; }
        }

        public aResponse(HttpStatusCode returnStatus)
        {
            switch (returnStatus)
            {
                case HttpStatusCode.Unauthorized:
                    SetStatus(returnStatus, "Unauthorized");
                    break;
                case HttpStatusCode.OK:
                    SetStatus(returnStatus, "");
                    break;
                default:
                    break;
            }

        }

        public void SetStatus(HttpStatusCode returnStatus, string error)
        {
            this.Error = error;
            this.ReturnStatus = returnStatus;
        }
    }
}
