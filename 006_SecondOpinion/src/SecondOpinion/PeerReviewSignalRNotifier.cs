/*
 * Sends a parameterless peerReviewChanged call to every client connected to CommCenterHub. Any
 * failure is written to the trace log and swallowed, so callers never get an exception from this
 * notification.
 */
using System;
using System.Diagnostics;
using Microsoft.AspNet.SignalR;
using SecondOpinion.SignalRHubs;

namespace SecondOpinion
{
    /// <summary>
    /// Bridge between server-side peer review operations and SignalR real-time notifications.
    /// </summary>
    public static class PeerReviewSignalRNotifier
    {
        public static void NotifyActivityChanged()
        {
            try
            {
                IHubContext context = GlobalHost.ConnectionManager.GetHubContext<CommCenterHub>();
                context.Clients.All.peerReviewChanged();
            }
            catch (Exception ex)
            {
                Trace.TraceError("Peer Review SignalR notification failed: " + ex);
            }
        }
    }
}
