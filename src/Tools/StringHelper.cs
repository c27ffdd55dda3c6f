using System;

namespace TalneTor.Tools
{
    public static class StringHelper
    {
        /// <summary>
        /// Counts only ASCII spaces at the start; tabs and other whitespace stop the count. Null or
        /// empty gives 0.
        /// </summary>
        public static int GetLeftSpaceCount(this string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0;
            }
            if (str.Length == 0)
            {
                return 0;
            }

            int strLen = str.Length;
            int index = 0;
            while (index < strLen && str.Substring(index, 1).Equals(" "))
            {
                index++;
            }
            return index;
        }
    }
}
