/*
 * Defines a mutable reply holder for patient registration, nested in a static container class. It
 * pairs a string body with an HTTP status code, and both can be read and set freely.
 */
using log4net;
using SecondOpinion.DataModel;
using System.Runtime.Serialization.Json;
using System.Net;

namespace SecondOpinion.RESTApi.v11
{
    public static class CRACResponse
    {
        #region Response classes
        public class PatientRegistrationResponseClass
        {
            /// <summary>
            /// Stays null until a body is assigned.
            /// </summary>
            private string _Content = null;
            public string Content
            {
                get
                {
                    return _Content;
                }

                set
                {
                    _Content = value;
                }
            }

            /// <summary>
            /// Holds default(HttpStatusCode) until assigned, so callers should set it explicitly.
            /// </summary>
            private HttpStatusCode _StatusCode;
            public HttpStatusCode StatusCode
            {
                get
                {
                    return _StatusCode;
                }

                set
                {
                    _StatusCode = value;
                }
            }
        }
        #endregion
    }
}
