/*
 * Handles meeting status notifications posted to this endpoint. A request counts only when its
 * Authorization header equals one fixed value; if it does, the notification is sent on to every
 * site listed in SiteList.txt on a background thread, a started or ended flag is pushed to SignalR
 * dashboard connections in group "tabWVM", and the matching stored meeting's status is saved.
 * Requests that do not match get 401, and none of those steps run.
 */
using static SecondOpinion.RESTApi.v1.CRACRequest;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;


namespace SecondOpinion.RESTApi.Controllers
{
    public class ZoomPNotificationsController : ApiController
    {
        /// <summary>
        /// Sends the fields as a form-urlencoded POST to one URL, with the caller's Authorization
        /// value, and waits for the reply. Any exception is caught here, so one site that fails
        /// does not stop the loop over the other sites.
        /// </summary>
        private void getResponse(Dictionary<string, string> request, string site, string Authorization)
        {
            try
            {

                var client = new HttpClient();
                string uri = site;
                HttpContent content = new FormUrlEncodedContent(request);
                client.DefaultRequestHeaders.Add("Authorization", Authorization);
                // Reading .Result blocks the background thread started in forewardToOtherSites,
                // not the thread handling the request.
                var resp = client.PostAsync(uri, content);
                var result = resp.Result.Content.ReadAsStringAsync();
            }
            catch (Exception exe)
            {

            }
        }
        /// <summary>
        /// The dictionary keys become the form field names that the other sites receive.
        /// </summary>
        private Dictionary<string, string> transformRequestObjToDictObj(ZoomPNotificationRequest ZoomPNotificationRequest)
        {
            Dictionary<string, string> keyValues = new Dictionary<string, string>
            {
                        {"uuid", ZoomPNotificationRequest.uuid},
                        {"id", ZoomPNotificationRequest.id},
                        {"status", ZoomPNotificationRequest.status},
                        {"host_id", ZoomPNotificationRequest.host_id}
            };
            return keyValues;
        }
        /// <summary>
        /// The relay runs on its own thread, so Post carries on with its local updates without
        /// waiting for the remote sites.
        /// </summary>
        private void forewardToOtherSites(ZoomPNotificationRequest ZoomPNotificationRequest, string Authorization)
        {
            System.Threading.Thread th = new System.Threading.Thread(delegate ()
            {
                // The list is read from the application base directory on every notification; if
                // the file is missing, nothing is sent on.
                string sites_file = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SiteList.txt");
                if (System.IO.File.Exists(sites_file))
                {
                    //transform request obj to dictionary obj;
                    var request = transformRequestObjToDictObj(ZoomPNotificationRequest);

                    // Each line is used as a base address, and the incoming path and query are
                    // appended with no separator. Since PathAndQuery begins with "/", a line S and
                    // path P give S+P, so lines should not end with a slash.
                    List<string> sites = System.IO.File.ReadAllLines(sites_file).ToList();
                    foreach (string site in sites)
                    {
                        getResponse(request, site + Request.RequestUri.PathAndQuery, Authorization);
                    }
                }
            });
            th.Start();
        }

        /// <summary>
        /// Returns 200 only for an exact header match and 401 otherwise. The unit of work is opened
        /// in both cases.
        /// </summary>
        public HttpResponseMessage Post(ZoomPNotificationRequest ZoomPNotificationRequest)
        {
            var httpStatusCode = HttpStatusCode.Unauthorized;
            using (UnitOfWorkScope scope = new UnitOfWorkScope())
            {
                IEnumerable<string> headerValues;
                Request.Headers.TryGetValues("Authorization", out headerValues);
                // The non-null default means a missing header fails the comparison below instead
                // of comparing null.
                var Basic = "x";

                if (headerValues != null){
                    // Only the first Authorization value is checked.
                    Basic = headerValues.FirstOrDefault();
                }

                if (Basic == "Basic <BASIC_AUTH_CREDENTIALS>")
                {
                    // Sending on starts before the local updates and reuses the header value that
                    // was just checked.
                    forewardToOtherSites(ZoomPNotificationRequest, Basic);
                    var context = Microsoft.AspNet.SignalR.GlobalHost.ConnectionManager.GetHubContext<SecondOpinion.SignalRHubs.ReviewHub>();

                    // All stored connections are loaded, then filtered by DashGroup in memory.
                    var connections = scope.DbContext.SigRConnections.ToList();
                    // Status matching is case-sensitive. Any other status pushes nothing but still
                    // reaches the meeting update below.
                    switch (ZoomPNotificationRequest.status)
                    {
                        case "STARTED":
                            foreach (var con in connections)
                            {
                                if (con.DashGroup == "tabWVM")
                                {
                                    context.Clients.Client(con.ConnectionId).UpdateDashVMStatus(ZoomPNotificationRequest.id, "True");
                                }
                            }
                            break;
                        case "ENDED":
                            foreach (var con in connections)
                            {
                                if (con.DashGroup == "tabWVM")
                                {
                                    context.Clients.Client(con.ConnectionId).UpdateDashVMStatus(ZoomPNotificationRequest.id, "False");
                                }
                            }
                            break;
                        default:
                            break;
                    }

                    VMeeting meeting = scope.DbContext.VMeetings.Where(m => m.id == ZoomPNotificationRequest.id).FirstOrDefault();
                    if (meeting != null)
                    {
                        // "STARTED" gives true; "ENDED" and any other status, including unknown
                        // ones, give false.
                        meeting.Status = ZoomPNotificationRequest.status == "STARTED" ? true : false;
                        scope.DbContext.SaveChanges();
                    }
                    // OK is returned even when no stored meeting has this id.
                    httpStatusCode = HttpStatusCode.OK;
                }
                else
                {

                    httpStatusCode = HttpStatusCode.Unauthorized;
                }
                return this.Request.CreateResponse(httpStatusCode);

            }
        }

    }
}
