namespace SecondOpinion.ZoomCallout
{
    /// <summary>
    /// Has the Zoom SDK handler (ZoomSDKQueueManager) join a meeting and call out to an endpoint.
    /// </summary>
    public static class CalloutDispatcher
    {
        /// <summary>
        /// Queues the meeting ID and the endpoint as the handler's two arguments and starts the
        /// handler if none runs.
        /// </summary>
        public static void TryCallout(string meetingID, string endpoint)
        {
            ZoomSDKQueueManager.SharedQueue.Enqueue("\"" + meetingID + "\" \"" + endpoint + "\"");
            ZoomSDKQueueManager.StartIfStopped();
        }
    }
}
