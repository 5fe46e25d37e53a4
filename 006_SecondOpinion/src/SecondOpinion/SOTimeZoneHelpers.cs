/*
 * Works out the browser's time zone for the current request and converts times between server and
 * client clocks. GetClientTimeZoneInfo is the single source for this. It reuses a copy cached in
 * session state. Otherwise it builds one from the server's own zone, overlaid with values from the
 * clientTimeZoneOffset, clientTimeZoneAbbreviation and clientTimeZoneIANA cookies, and caches it
 * only if at least one cookie was used. The conversion and formatting helpers all read through it,
 * and ClearCachedClientTimeZoneInfo drops the cached copy so the next call reads the cookies
 * again.
 */
using System;
using System.Web;
using System.Web.SessionState;
using SecondOpinion.ws;

namespace SecondOpinion
{
    public class SOTimeZoneHelpers
    {
        [Serializable]
        public class SOTimeZoneInfo
        {
            public string clientTimeZoneIANA { get; set; }
            public int clientTimeZoneOffset { get; set; }
            public string clientTimeZoneAbbreviation { get; set; }

            public SOTimeZoneInfo()
            {
                clientTimeZoneIANA = "";
                // The offset is in minutes with the sign flipped, so a server at UTC+2 stores -120
                // and one at UTC-5 stores 300.
                clientTimeZoneOffset = (int)(TimeZoneInfo.Local.GetUtcOffset(DateTime.UtcNow).TotalMinutes) * (-1);
                clientTimeZoneAbbreviation = TimeZoneAbbreviation.TimeZoneAbbr(TimeZoneInfo.Local);
            }
        }

        private const string SessionKey = "__SOTimeZoneInfo_Session";

        public static SOTimeZoneInfo GetClientTimeZoneInfo()
        {
            HttpContext ctx = HttpContext.Current;
            // Outside a request there is no HttpContext, so the server's own zone is returned and
            // nothing is cached.
            if (ctx == null) return new SOTimeZoneInfo();

            HttpSessionState session = ctx.Session;
            if (session != null)
            {
                SOTimeZoneInfo info = session[SessionKey] as SOTimeZoneInfo;
                if (info != null) return info;
            }

            var tzInfo = new SOTimeZoneInfo();
            bool touched = false;

            HttpRequest request = ctx.Request;

            var offsetCookie = request.Cookies["clientTimeZoneOffset"];
            if (offsetCookie != null)
            {
                // An offset cookie that is not an integer is ignored and leaves the server offset
                // in place.
                if (Int32.TryParse(offsetCookie.Value, out int parsedOffset))
                {
                    tzInfo.clientTimeZoneOffset = parsedOffset;
                    touched = true;
                }
            }

            var abbrCookie = request.Cookies["clientTimeZoneAbbreviation"];
            if (abbrCookie != null)
            {
                tzInfo.clientTimeZoneAbbreviation = abbrCookie.Value;
                touched = true;
            }

            var ianaCookie = request.Cookies["clientTimeZoneIANA"];
            if (ianaCookie != null)
            {
                // Only the IANA value is URL-decoded; the abbreviation is used exactly as sent.
                tzInfo.clientTimeZoneIANA = HttpUtility.UrlDecode(ianaCookie.Value);
                touched = true;
            }

            // When no cookie was found nothing is cached, so later calls in the same session keep
            // looking for the cookies until they appear.
            if (session != null && touched)
            {
                session[SessionKey] = tzInfo;
            }

            return tzInfo;
        }

        public static void ClearCachedClientTimeZoneInfo()
        {
            HttpContext ctx = HttpContext.Current;
            if (ctx != null && ctx.Session != null)
                ctx.Session.Remove(SessionKey);
        }

        public static string GetAdjustedDateTimeWithTimeZoneAsString_ServerToLocal(DateTime serverDateTime, string format = "MM/dd/yyyy HH:mm")
        {
            SOTimeZoneInfo tzInfo = GetClientTimeZoneInfo();

            // The result is the converted time in the given format, followed by a space and the
            // client's zone abbreviation.
            return utility.serverTimeToLocal(serverDateTime, tzInfo.clientTimeZoneOffset).ToString(format) + " " + tzInfo.clientTimeZoneAbbreviation;
        }

        public static DateTime GetAdjustedDateTimeAsDateTime_ServerToLocal(DateTime serverDateTime)
        {
            SOTimeZoneInfo tzInfo = GetClientTimeZoneInfo();

            return utility.serverTimeToLocal(serverDateTime, tzInfo.clientTimeZoneOffset);
        }

        public static DateTime GetAdjustedDateTimeAsDateTime_ClientToServer(DateTime clientDateTime)
        {
            SOTimeZoneInfo tzInfo = GetClientTimeZoneInfo();

            return utility.localTimeToServer(clientDateTime, tzInfo.clientTimeZoneOffset);
        }

        public static string GetDateTimeTimeZoneAbbreviation()
        {
            SOTimeZoneInfo tzInfo = GetClientTimeZoneInfo();
            return tzInfo.clientTimeZoneAbbreviation;
        }

        public class DateRange
        {
            public DateTime Start { get; set; }
            public DateTime End { get; set; }
        }

        /// <summary>
        /// Returns the span, in server time, that covers the client's current calendar day. The
        /// server's current time is shifted to client time and cut to midnight, then shifted back
        /// to server time to give Start. End is exactly one day after Start.
        /// </summary>
        public static DateRange GetTodaysDateRangeAsDateTime_ServerRange()
        {
            DateTime serverToday = DateTime.Now;
            DateTime serverTodayStart = new DateTime(serverToday.Year, serverToday.Month, serverToday.Day, 0, 0, 0, DateTimeKind.Unspecified);
            DateTime clientTodayStart = GetAdjustedDateTimeAsDateTime_ServerToLocal(serverToday);
            DateTime clientTodayStartAsServerTime = new DateTime(clientTodayStart.Year, clientTodayStart.Month, clientTodayStart.Day, 0, 0, 0, DateTimeKind.Unspecified);
            DateTime start = GetAdjustedDateTimeAsDateTime_ClientToServer(clientTodayStartAsServerTime);
            DateTime end = start.AddDays(1);

            return new DateRange
            {
                Start = start,
                End = end
            };
        }
    }
}
