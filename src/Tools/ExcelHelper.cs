/*
 * Turns a 1-based column number into Excel-style column letters, and throws for zero or negative
 * input.
 */
using System;

namespace TalneTor.Tools
{
    public class ExcelHelper
    {
        public static string IndexToColumn(int index)
        {
            if (index <= 0)
            {
                throw new Exception("Invalid parameter"); 
            }
            index--;
            string column = string.Empty;
            do
            {
                // Every digit after the first is shifted down by one because the letters have no
                // zero. For example, 28 becomes index 27, giving "B" and then "AB".
                if (column.Length > 0)
                    index--;
                column = ((char)(index % 26 + 'A')).ToString() + column;
                index = (index - index % 26) / 26;
            } while (index > 0);
            return column;
        }
    }
}
