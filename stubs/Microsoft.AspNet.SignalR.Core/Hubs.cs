// Stand-in for the SignalR 2 server (Microsoft.AspNet.SignalR.Core, not served: it needs Owin):
// hub attributes, the caller context and the client proxies the hubs and 006/009 callers use.
using System;
using System.Dynamic;
using System.Threading.Tasks;

namespace Microsoft.AspNet.SignalR.Hubs
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class HubNameAttribute : Attribute
    {
        public HubNameAttribute(string hubName) { HubName = hubName; }
        public string HubName { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class HubMethodNameAttribute : Attribute
    {
        public HubMethodNameAttribute(string methodName) { MethodName = methodName; }
        public string MethodName { get; private set; }
    }

    public class HubCallerContext
    {
        public HubCallerContext(string connectionId) { ConnectionId = connectionId; }
        public string ConnectionId { get; private set; }
    }

    public interface IHubConnectionContext<T>
    {
        T All { get; }
        T Client(string connectionId);
        T Group(string groupName, params string[] excludeConnectionIds);
    }

    public interface IHubCallerConnectionContext<T> : IHubConnectionContext<T>
    {
        T Others { get; }
    }

    // Every proxy stands for a set of connected browsers, of which there are none here: a call
    // of any client method is accepted and completes at once.
    internal sealed class ClientProxy : DynamicObject
    {
        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            result = Task.FromResult<object>(null);
            return true;
        }
    }

    // Seen by the callers as IHubCallerConnectionContext<dynamic> (the same type at run time).
    internal sealed class HubConnectionContext : IHubCallerConnectionContext<object>
    {
        public object All { get { return new ClientProxy(); } }
        public object Others { get { return new ClientProxy(); } }
        public object Client(string connectionId) { return new ClientProxy(); }
        public object Group(string groupName, params string[] excludeConnectionIds) { return new ClientProxy(); }
    }
}
