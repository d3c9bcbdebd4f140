/*
 * Renders IHtmlContent to a string with the default HTML encoder, then parses that text into
 * nullable dates, numbers and booleans. Each parser returns null instead of throwing when the
 * rendered text is empty or does not parse.
 */
using Microsoft.AspNetCore.Html;
using System;
using System.Text.Encodings.Web;
using System.IO;

namespace velveLix.Extensions
{
    public static class IHtmlContentExtension
    {
        public static string ToHtmlString(this IHtmlContent htmlContent)
        {
            using (var writer = new StringWriter())
            {
                htmlContent.WriteTo(writer, HtmlEncoder.Default);
                return writer.ToString();
            }
        }
        public static DateTime? ToDateTime(this IHtmlContent htmlContent)
        {
            var val = htmlContent.ToHtmlString();
            // Parsing uses the current culture, so the same text can yield different dates or
            // numbers under different server cultures.
            return !string.IsNullOrEmpty(val) && DateTime.TryParse(val, out var v) ? v : (DateTime?)null;
        }
        public static double? ToDouble(this IHtmlContent htmlContent)
        {
            var val = htmlContent.ToHtmlString();
            return !string.IsNullOrEmpty(val) && double.TryParse(val, out var v) ? v : (double?)null;
        }
        public static int? ToInt32(this IHtmlContent htmlContent)
        {
            var val = htmlContent.ToHtmlString();
            return !string.IsNullOrEmpty(val) && int.TryParse(val, out var v) ? v : (int?)null;
        }
        public static bool? ToBool(this IHtmlContent htmlContent)
        {
            var val = htmlContent.ToHtmlString();
            // Only "true" or "false" in any letter case will parse; text such as "1" or "on" gives
            // null.
            return !string.IsNullOrEmpty(val) && bool.TryParse(val, out var v) ? v : (bool?)null;
        }
    }
}
