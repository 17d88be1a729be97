/*
 * Renders a date as a 14-digit, 24-hour stamp with no separators, taken as the value stands with
 * no time zone conversion.
 */
using System;

namespace dorladex.Utils
{
    public static class DateUtils
    {
        public static string GetTimestamp(DateTime date)
        {
            return date.ToString("yyyyMMddHHmmss");
        }
    }
}
