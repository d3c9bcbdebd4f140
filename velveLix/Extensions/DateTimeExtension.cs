/*
 * Formats a DateTime as a four-digit year, two-digit month and two-digit day, joined by dashes.
 */
using System;

namespace velveLix.Extensions
{
    public static class DateTimeExtension
    {
        public static string ToYMD(this DateTime dt)
        {
            return dt.ToString("yyyy-MM-dd");
        }
    }
}
