/*
 * String extensions for formula text: counting leading spaces and escaping double quotes.
 */
using System;

namespace TalneTor.Tools
{
    public static class StringHelper
    {
        public static int GetLeftSpaceCount(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }

            int strLen = str.Length;
            int index = 0;
            // Only the space character counts, so a tab ends the count. For example, "  a" gives
            // 2, and a string of all spaces gives its full length.
            while (index < strLen && str.Substring(index, 1).Equals(" "))
            {
                index++;
            }
            return index;
        }

        /// <summary>
        /// 写进公式字符串参数时，双引号写作两个双引号；null写作空字符串
        /// </summary>
        public static string EscapeQuotes(this string str)
        {
            return str == null ? "" : str.Replace("\"", "\"\"");
        }
    }
}
