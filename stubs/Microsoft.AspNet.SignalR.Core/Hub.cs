// Stand-in for the SignalR 2 server (Microsoft.AspNet.SignalR.Core, not served: it needs Owin).
// 006's hubs (ReviewHub, DashboardHub, FormHub, CommCenterHub) derive from Hub and use Context,
// Clients (All, Others, Client, Group), Groups.Add and OnDisconnected. There is no SignalR
// endpoint here, so no browser is connected: a hub made in code gets a new connection ID and
// clients that reach nobody.
using System;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Hubs;

namespace Microsoft.AspNet.SignalR
{
    public abstract class Hub
    {
        protected Hub()
        {
            Context = new HubCallerContext(Guid.NewGuid().ToString());
            Clients = new HubConnectionContext();
            Groups = new GroupManager();
        }

        public HubCallerContext Context { get; set; }

        public IHubCallerConnectionContext<dynamic> Clients { get; set; }

        public IGroupManager Groups { get; set; }

        public virtual Task OnDisconnected()
        {
            return Task.FromResult<object>(null);
        }
    }
}
