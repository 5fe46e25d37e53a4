/*
 * Relays a dashboard section name from the calling client to every other connected client, leaving
 * out the sender.
 */
using System.Web;
using Microsoft.AspNet.SignalR;
using Microsoft.AspNet.SignalR.Hubs;

namespace SecondOpinion.SignalRHubs
{
    [HubName("DashboardHub")]
    public class DashboardHub : Hub
    {
        [HubMethodName("UpdateDashboard")]
        public void UpdateDashboard(string Section)
        {
            Clients.Others.UpdateDashboard(Section);
        }
    }
}
