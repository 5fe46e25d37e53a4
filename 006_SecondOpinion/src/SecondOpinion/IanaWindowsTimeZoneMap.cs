using System;

namespace SecondOpinion
{
    /// <summary>
    /// Time zones named by the browser's IANA name (Mono reads the IANA database, so the name is
    /// the zone's ID).
    /// </summary>
    public static class IanaWindowsTimeZoneMap
    {
        /// <summary>
        /// The server's zone when no name is given; an unknown name throws
        /// TimeZoneNotFoundException.
        /// </summary>
        public static TimeZoneInfo FindTimeZoneInfo(string iana)
        {
            if (string.IsNullOrWhiteSpace(iana))
                return TimeZoneInfo.Local;
            return TimeZoneInfo.FindSystemTimeZoneById(iana.Trim());
        }

        public static DateTime UtcToClientLocal(DateTime utc, TimeZoneInfo clientZone)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utc, DateTimeKind.Utc), clientZone);
        }

        /// <summary>
        /// Client wall-clock time to UTC by the client's zone, or, without a zone, by the
        /// browser's offset (minutes behind UTC, as getTimezoneOffset gives it).
        /// </summary>
        public static DateTime ClientLocalToUtc(DateTime clientLocal, TimeZoneInfo clientZone, int offsetMinutes)
        {
            DateTime local = DateTime.SpecifyKind(clientLocal, DateTimeKind.Unspecified);
            if (clientZone == null)
                return DateTime.SpecifyKind(local.AddMinutes(offsetMinutes), DateTimeKind.Utc);
            return TimeZoneInfo.ConvertTimeToUtc(local, clientZone);
        }
    }
}
