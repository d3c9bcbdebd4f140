/*
 * Turns a byte count into a short size text with a binary unit suffix, rounded to one decimal
 * place and keeping the sign.
 */
using System;

namespace velveLix.Extensions
{
    // https://www.codeproject.com/tips/679045/interesting-methods-for-converting-bytes-to-highes
    public static class DoubleExtension
    {
        public static string BytesToString(this double byteCount)
        {
            string[] suffix = { "B", "KB", "MB", "GB", "TB", "PB", "EB" };
            if (byteCount == 0)
                return "0" + suffix[0];

            double bytes = Math.Abs(byteCount);
            // The base-1024 logarithm picks the unit: 1536 gives log 1.06 and floor 1, so
            // 1536/1024 = 1.5 and the result is "1.5KB".
            int place = Convert.ToInt32(Math.Floor(Math.Log(bytes, 1024)));
            double num = Math.Round(bytes / Math.Pow(1024, place), 1);
            return (Math.Sign(byteCount) * num).ToString() + suffix[place];
        }

    }
}
