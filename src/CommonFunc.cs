/*
 * Helpers for building and splitting single CSV lines. my_Count_String counts quote characters so
 * my_csv_to_array_buff can reject a line with unbalanced quotes. my_Enclose_Double_Quotes does the
 * reverse of the parser's unquoting step for one field.
 */
namespace WindowsFormsApplication1
{
    using System;
    using System.Collections;
    using System.Text.RegularExpressions;

    internal static class CommonFunc
    {
        public static int my_Count_String(string strInput, string strFind)
        {
            int retVal = 0;
            int index = strInput.IndexOf(strFind);
            while (-1 < index)
            {
                retVal++;
                // The search restarts one past the last hit, so overlapping matches count: "aa" in
                // "aaa" gives 2.
                index = strInput.IndexOf(strFind, index + 1);
            }
            return retVal;
        }

        public static string my_Enclose_Double_Quotes(string field)
        {
            if (-1 < field.IndexOf('"'))
            {
                field = field.Replace("\"", "\"\"");
            }
            // Embedded quotes are doubled, then the whole field is wrapped: a"b becomes "a""b".
            return ("\"" + field + "\"");
        }

        public static int my_csv_to_array_buff(string p_csv_text, ref string[] o_csv_buff)
        {
            int retVal = 0;
            try
            {
                p_csv_text = p_csv_text.Trim(new char[] { '\r', '\n' });

                Regex r = new Regex("\\s*(\"(?:[^\"]|\"\")*\"|[^,]*)\\s*,", RegexOptions.None);

                // An odd quote count means an unclosed quoted field, so the line is rejected with
                // -1 and o_csv_buff is left unchanged.
                if (0 == (my_Count_String(p_csv_text, "\"") % 2))
                {
                    p_csv_text = p_csv_text.TrimEnd(new char[] { '\r', '\n' });
                    // The pattern needs every field to end in a comma, so one is appended for the
                    // last field: a,"b""c" yields a and b"c, returning 2.
                    p_csv_text += ",";

                    ArrayList a_csv_buff = new ArrayList();

                    Match m = r.Match(p_csv_text);
                    while (m.Success)
                    {
                        string strK = m.Groups[1].Value;
                        strK = strK.Trim();
                        // Only a field that both starts and ends with a quote is unquoted, and its
                        // doubled quotes become single ones.
                        if ((1 < strK.Length) && (strK.StartsWith("\"")) && (strK.EndsWith("\"")))
                        {
                            strK = strK.Substring(1, strK.Length - 2);
                            strK = strK.Replace("\"\"", "\"");
                        }

                        a_csv_buff.Add(strK);

                        m = m.NextMatch();
                    }

                    a_csv_buff.TrimToSize();

                    o_csv_buff = new string[a_csv_buff.Count];
                    for (int i = 0; i < a_csv_buff.Count; i++)
                    {
                        o_csv_buff[i] = a_csv_buff[i].ToString();
                    }

                    retVal = a_csv_buff.Count;
                }
                else
                {
                    retVal = -1;
                }
            }
            catch
            {
                // Any exception, such as from a null input, is swallowed, and the method returns
                // 0.
                ;
            }

            return retVal;
        }
    }
}
