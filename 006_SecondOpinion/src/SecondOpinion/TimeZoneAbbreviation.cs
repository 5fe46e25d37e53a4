/*
 * Builds a short time zone label by keeping only the uppercase letters of a zone name. The
 * date-aware overload uses the daylight or standard name in effect at the given time, and falls
 * back to the zone Id when that yields nothing or throws. A null zone gives an empty string.
 */
using System;
using System.Linq;
using System.Web;
using System.Globalization;

namespace SecondOpinion
{
    public static class TimeZoneAbbreviation
    {
        public static string TimeZoneAbbr(TimeZoneInfo zone)
        {
            if (zone == null) return "";

            var id = zone.Id;
            return CapitalLetters(id);
        }

        public static string TimeZoneAbbr(TimeZoneInfo zone, DateTime localDateTime)
        {
            if (zone == null) return "";

            try
            {
                var str = zone.IsDaylightSavingTime(localDateTime) ? zone.DaylightName : zone.StandardName;
                var result = CapitalLetters(str);
                if (!string.IsNullOrWhiteSpace(result))
                    return result;
            }
            catch { }

            return TimeZoneAbbr(zone);
        }

        private static string CapitalLetters(string str)
        {
            // A name such as "Pacific Standard Time" becomes "PST"; lowercase letters, spaces and
            // digits map to null.
            return Transform(str, c => char.IsUpper(c) ? c.ToString(CultureInfo.InvariantCulture) : null);
        }

        private static string Transform(string src, Func<char, string> transformation)
        {
            // Null or whitespace input comes back unchanged, which the date-aware overload then
            // treats as a reason to fall back to the Id.
            if (string.IsNullOrWhiteSpace(src))
                return src;

            var tran = src.Select(transformation).Where(res => res != null).ToList();

            return string.Join("", tran);
        }
    }
}
