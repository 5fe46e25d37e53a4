/*
 * Keeps an application-wide record of live sessions: a dictionary keyed by SessionID, held in
 * application state along with a start time and a running session count. Session_Start builds a
 * SessionUserInfo from the current request, stores it both in the session and in that dictionary,
 * and records the first request. Application_PostRequestHandlerExecute appends later requests when
 * the logSessionInfo app setting is "true", and Session_End removes the entry. Changes to the
 * dictionary and the counter happen under the application lock, and GetDisplayList exposes the
 * stored entries.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;
using System.Configuration;

namespace LanraZo.Web
{
    /// <summary>
    /// Used as the shared registry itself; only one instance is expected, stored under
    /// AK_SessionList.
    /// </summary>
    public class SessionUserInfoList : Dictionary<string, SessionUserInfo>
    {

        private const string AK_SessionList = "AppSessionList";
        private const string AK_StartTime = "AppStartTime";
        private const string AK_SessionsTotal = "AppSessionTotal";
        private const string SK_SESSIONUSERINFO = "SessionUserInfo";
        /// <summary>
        /// TrackRequest keeps at most this many requests per session, dropping the oldest first.
        /// </summary>
        private const int MaxRequestsTrack = 10;

        /// <summary>
        /// Creates the registry only when none is stored yet, so calling this again keeps existing
        /// entries.
        /// </summary>
        public static void Application_Start()
        {
            HttpApplicationState appState = HttpContext.Current.Application;
            SessionUserInfoList sKeeper = (SessionUserInfoList)appState[AK_SessionList];
            if (sKeeper == null)
            {
                CreateAppSessionTracking(appState);
            }
        }

        /// <summary>
        /// Replaces any registry already stored, resets the counter to 0 and stamps the start time,
        /// all under one lock so readers never see a partial set.
        /// </summary>
        private static SessionUserInfoList CreateAppSessionTracking(HttpApplicationState application)
        {
            SessionUserInfoList sKeeper = new SessionUserInfoList();
            application.Lock();
            try
            {
                application[AK_SessionList] = sKeeper;
                application[AK_StartTime] = DateTime.Now;
                application[AK_SessionsTotal] = 0;
            }
            finally
            {
                application.UnLock();
            }
            return sKeeper;
        }

        public static void Session_Start()
        {
            HttpApplicationState appState = HttpContext.Current.Application;
            HttpSessionState session = HttpContext.Current.Session;
            SessionUserInfo sKeeperValue = new SessionUserInfo();
            HttpRequest request = HttpContext.Current.Request;
            // Any exception while reading request details is recorded in URLReferrer; fields
            // filled in before the failure are kept.
            try
            {
                if (request.UrlReferrer != null)
                {
                    sKeeperValue.URLReferrer = request.UrlReferrer.ToString();
                }
                sKeeperValue.UserAgent = request.UserAgent;
                sKeeperValue.HostAddress = request.UserHostAddress;
                sKeeperValue.HostName = request.UserHostName;
                if (request.UserLanguages != null)
                {
                    sKeeperValue.UserLanguages = string.Join(",", request.UserLanguages);
                }
            }
            catch (Exception ex)
            {
                sKeeperValue.URLReferrer = ex.Message;
            }

            // The same object goes into the session and the registry, so later TrackRequest calls
            // through the session update the registry entry too.
            session[SK_SESSIONUSERINFO] = sKeeperValue;

            SessionUserInfoList sKeeper = (SessionUserInfoList)appState[AK_SessionList];
            if (sKeeper == null)
            {
                sKeeper = CreateAppSessionTracking(appState);
            }

            if (sKeeper != null)
            {
                appState.Lock();
                try
                {
                    // A SessionID already present keeps its entry and gets no first request
                    // recorded, but it is still counted.
                    if (!sKeeper.ContainsKey(session.SessionID))
                    {
                        sKeeper.Add(session.SessionID, sKeeperValue);
                        TrackRequest(request, sKeeperValue);
                    }
                    // The read-increment-write on the counter relies on the application lock held
                    // here.
                    appState[AK_SessionsTotal] = (int)appState[AK_SessionsTotal] + 1;
                }
                finally
                {
                    appState.UnLock();
                }
            }
        }

        /// <summary>
        /// Takes its state as parameters instead of using HttpContext.Current; the removal and the
        /// decrement share one lock.
        /// </summary>
        public static void Session_End(HttpApplicationState application, HttpSessionState session)
        {
            SessionUserInfoList sKeeper = (SessionUserInfoList)application[AK_SessionList];
            application.Lock();
            try
            {
                sKeeper.Remove(session.SessionID);
                application[AK_SessionsTotal] = (int)application[AK_SessionsTotal] - 1;
            }
            finally
            {
                application.UnLock();
            }
        }

        public static void Application_PostRequestHandlerExecute()
        {
            try
            {
                // The comparison is exact and case-sensitive, so "True" does not turn tracking on.
                if (ConfigurationManager.AppSettings["logSessionInfo"] == "true")
                {
                    HttpSessionState session = HttpContext.Current.Session;
                    HttpRequest request = HttpContext.Current.Request;
                    if (!string.IsNullOrEmpty(request.RawUrl))
                    {
                        // Any exception, including a request that has no session, is swallowed by
                        // the catch below.
                        SessionUserInfo sKeeperValue = (SessionUserInfo)session[SK_SESSIONUSERINFO];
                        if (sKeeperValue != null)
                            TrackRequest(request, sKeeperValue);
                    }
                }
            }
            catch (Exception)
            {
                //  Ignore errors
            }
        }

        private static void TrackRequest(HttpRequest request, SessionUserInfo userInfo)
        {
            // A URL equal to the last recorded one is not added again, so repeated requests for
            // one page leave the list as it is.
            if ((userInfo.Requests.Count == 0) || (request.RawUrl != userInfo.Requests[userInfo.Requests.Count - 1].Url))
            {
                // At 10 entries the oldest is removed before the add, so the list stays at 10.
                if (userInfo.Requests.Count >= MaxRequestsTrack)
                {
                    userInfo.Requests.RemoveAt(0);
                }

                SessionRequestInfo sRequestInfoValue = new SessionRequestInfo();
                sRequestInfoValue.Url = request.RawUrl;
                sRequestInfoValue.HttpMethod = request.HttpMethod;
                sRequestInfoValue.IsAuthenticated = request.IsAuthenticated;
                sRequestInfoValue.IsSecureConnection = request.IsSecureConnection;
                userInfo.Requests.Add(sRequestInfoValue);
            }

            // These run for every call, including repeats of the same URL, so they always reflect
            // the latest request.
            userInfo.TotalBytes = request.TotalBytes;
            userInfo.LastRequestDt = DateTime.Now;
        }

        public static IEnumerable<SessionUserInfo> GetDisplayList()
        {
            HttpApplicationState appState = HttpContext.Current.Application;
            SessionUserInfoList sKeeper = (SessionUserInfoList)appState[AK_SessionList];
            // Dictionary.Values is a live view of the registry, not a copy; the method returns
            // null when no registry exists yet.
            if (sKeeper != null)
                return sKeeper.Values;
            return null;
        }
    }
}
