// Stand-in for the SignalR 2 server (Microsoft.AspNet.SignalR.Core, not served: it needs Owin):
// GlobalHost.ConnectionManager.GetHubContext<T>(), which about 30 places in 006 and 009 call to
// push to browsers, and the group manager. With no SignalR endpoint no browser is connected,
// so the pushes reach nobody and group changes have no member to act on.
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Hubs;
using Microsoft.AspNet.SignalR.Infrastructure;

namespace Microsoft.AspNet.SignalR
{
    public static class GlobalHost
    {
        static readonly IConnectionManager _connectionManager = new ConnectionManager();

        public static IConnectionManager ConnectionManager { get { return _connectionManager; } }
    }

    public interface IHubContext
    {
        IHubConnectionContext<dynamic> Clients { get; }
        IGroupManager Groups { get; }
    }

    public interface IGroupManager
    {
        Task Add(string connectionId, string groupName);
    }

    internal sealed class GroupManager : IGroupManager
    {
        public Task Add(string connectionId, string groupName) { return Task.FromResult<object>(null); }
    }

    internal sealed class HubContext : IHubContext
    {
        public IHubConnectionContext<dynamic> Clients { get; } = new HubConnectionContext();
        public IGroupManager Groups { get; } = new GroupManager();
    }
}

namespace Microsoft.AspNet.SignalR.Infrastructure
{
    public interface IConnectionManager
    {
        IHubContext GetHubContext<T>() where T : Hub;
    }

    internal sealed class ConnectionManager : IConnectionManager
    {
        public IHubContext GetHubContext<T>() where T : Hub { return new HubContext(); }
    }
}
