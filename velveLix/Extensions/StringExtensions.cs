/*
 * String helpers that join optional parts, quote CSV fields, and rewrite a connection string so
 * that its password value passes through Tools.Encryption.Decrypt.
 */
using System;
using System.Linq;

namespace velveLix.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Null and empty parts are dropped: ("Main", "") gives "Main", ("Main", "2") gives "Main,
        /// 2", and two empty parts give an empty string.
        /// </summary>
        public static string JoinWithSeparator(this string baseItem, string nextItem, string separator = ", ")
        {
            return string.Join(separator,
                new string[] {baseItem, nextItem}.Where(s => !string.IsNullOrEmpty(s)));
        }
        /// <summary>
        /// A field of the ';'-separated CSV exports: quoted, its quotes doubled, where it holds a
        /// ';', a quote or a line break; else as it is.
        /// </summary>
        public static string ToCsvField(this string value)
        {
            return value != null && value.IndexOfAny(new[] { ';', '"', '\r', '\n' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }
        public static string DecryptConnectionString(this string cnn)
        {
            var splits = cnn.Split(";", StringSplitOptions.RemoveEmptyEntries).ToList();
            var decryptedSplits = new System.Collections.Generic.List<string>();
            foreach(var split in splits)
            {
                // Any key that starts with PASS in any letter case matches. Splitting at the first
                // "=" keeps any "=" inside the value, and a segment without "=" is kept as it is.
                if(split.ToUpper().StartsWith("PASS"))
                {
                    var blocks = split.Split('=', 2);
                    if (blocks.Count() > 1)
                    {
                        decryptedSplits.Add(blocks[0] + "=" + Tools.Encryption.Decrypt(blocks[1]));
                        continue;
                    }
                }
                decryptedSplits.Add(split);
            }
            // Empty segments were removed earlier, so a trailing ";" is not restored.
            return string.Join(";", decryptedSplits);
        }
    }

}
