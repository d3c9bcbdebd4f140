/*
 * Turns a line-based text dump into a JSON string. An "object NAME" line opens a named member, a
 * bare "object" line opens an array element, and "end" lines close a level. "key=value" lines
 * become JSON pairs. DaneToJson walks the lines once. Whenever it opens a level, it uses
 * UstalIndexZamkniecia to find the matching "end" and overwrites that line in the list with "}" or
 * "]", so the closer is emitted when the walk reaches it. JDane converts each value line on its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace velveLix.Classess
{
    public static class DaneReader
    {
        /// <summary>
        /// Example: the lines "object Dok", "Nr=5", "end" give {"Dok": {"Nr": 5}}, with the parts
        /// separated by "\r\n". The list is changed in place as closers are found.
        /// </summary>
        public static string DaneToJson(this string dane)
        {
            if (dane != "")
            {
                List<string> lista = dane.Split("\r\n").ToList();
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < lista.Count; i++)
                {
                    if (lista[i].Equals("object"))
                    {
                        if (lista[i - 1].Equals("}"))
                            sb.Append(",\r\n{");
                        else
                            sb.Append("\r\n{");
                        // The closing "end" is rewritten now, so that later it matches the "}"
                        // branch rather than being dropped as a line without "=".
                        lista[UstalIndexZamkniecia(lista, i + 1)] = "}";
                    }
                    else if (lista[i].StartsWith("object"))
                    {
                        // A named member gets a leading comma unless it is the first thing inside
                        // a level. That is the case when the line before it is itself an "object"
                        // line.
                        if (i > 0 && !lista[i - 1].StartsWith("object"))
                            sb.Append(",");
                        sb.Append("\r\n\"" + lista[i].Remove(0, 6).Trim() + "\": ");
                        // A bare "object" right after a named member means its contents are a list
                        // of elements. The named member's own "end" then becomes "]" instead of
                        // "}".
                        if (lista[i + 1].Equals("object"))
                        {
                            sb.Append("[");
                            lista[UstalIndexZamkniecia(lista, i + 1)] = "]";
                        }
                        else
                        {
                            sb.Append("{");
                            lista[UstalIndexZamkniecia(lista, i + 1)] = "}";
                        }

                    }
                    else if (lista[i].Equals("}") || lista[i].Equals("]"))
                        sb.Append("\r\n" + lista[i]);
                    else
                    {
                        // Values are joined with commas unless they follow an opening bracket.
                        // Lines without "=" (an empty line, a stray "end") return "" and add
                        // nothing.
                        string jsonPair = JDane(lista[i]);
                        if (jsonPair == "")
                            continue;
                        if (sb.ToString().EndsWith("[") || sb.ToString().EndsWith("{"))
                            sb.Append("\r\n" + jsonPair);
                        else
                            sb.Append(",\r\n" + jsonPair);
                    }
                }
                // The outer braces make the whole result one JSON object, because the top level is
                // written as a list of members.
                return "{" + sb.ToString() + "\r\n}";
            }
            // An empty input gives null, not an empty JSON object.
            return null;
        }

        /// <summary>
        /// Scans forward from start, counting nested "object" lines, and returns the index of the
        /// "end" line that closes the current level, or -1 if none does.
        /// </summary>
        private static int UstalIndexZamkniecia(List<string> lista, int start)
        {
            int licz = 0;
            for (int i = start; i < lista.Count; i++)
            {
                if (lista[i].StartsWith("object"))
                    licz++;
                else if (lista[i].Equals("end"))
                {
                    if (licz == 0)
                        return i;
                    else
                        licz--;
                }
            }
            return -1;
        }

        private static string JDane(string row)
        {
            string retVal = "";
            if (row != "" && row.Contains("="))
            {
                // Splitting into at most 2 parts keeps any further "=" characters inside the
                // value.
                string[] para = row.Split('=', 2);
                retVal = "\"" + para[0] + "\": ";
                if (para[1].Contains("#13#10"))
                    para[1] = para[1].Replace("#13#10", " ");
                // Outer double quotes are stripped before the inner ones are escaped, so they are
                // not doubled. Backslashes are escaped first, so a path such as C:\Dane stays valid.
                if (para[1].StartsWith("\"") && para[1].EndsWith("\"") && para[1].Length > 1)
                    para[1] = para[1].Substring(1, para[1].Length - 2);
                para[1] = para[1].Replace("\\", "\\\\");
                if (para[1].IndexOf('"') != -1)
                {
                    para[1] = para[1].Replace("\"", "\\\"");
                }
                // The quoted letters 'T' and 'N' become JSON true and false. Any other
                // single-quoted text becomes a JSON string without the quotes.
                if (para[1].Equals("'T'"))
                    retVal += "true";
                else if (para[1].Equals("'N'"))
                    retVal += "false";
                else if (para[1].StartsWith("'") && para[1].EndsWith("'") && para[1].Length > 1)
                    retVal += "\"" + para[1].Substring(1, para[1].Length - 2) + "\"";
                else
                {
                    int num;
                    // Only whole integers are written unquoted. For example, "Cena=2.5" fails
                    // int.TryParse and is written as "Cena": "2.5".
                    if (int.TryParse(para[1], out num))
                        retVal += num;
                    else
                        retVal += "\"" + para[1] + "\"";
                }
            }
            return retVal;
        }

    }
}
