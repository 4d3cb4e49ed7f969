/*
 * String helpers that cut or pad values to a fixed width, as used for fixed-length fields.
 */
using FIBUExport.Common;

namespace FIBUExport.Configuration.Export.DTA
{
    internal static class ExtensionMethods
    {
        /// <summary>
        /// Keeps the last maxLength characters: 'ABCDEF'.LimitLeft(3) is 'DEF'; null and shorter
        /// strings come back unchanged.
        /// </summary>
        public static string LimitLeft(this string s, int maxLength)
        {
            if (maxLength < 0)
            {
                throw new System.ArgumentException("Negative length not allowed", "maxLength");
            }

            if (s == null || s.Length <= maxLength)
            {
                return s;
            }

            return s.Substring(s.Length - maxLength, maxLength);
        }

        /// <summary>
        /// Keeps the first maxLength characters: 'ABCDEF'.LimitRight(3) is 'ABC'.
        /// </summary>
        public static string LimitRight(this string s, int maxLength)
        {
            if (maxLength < 0)
            {
                throw new System.ArgumentException("Negative length not allowed", "maxLength");
            }
            if (s == null || s.Length <= maxLength)
            {
                return s;
            }

            return s.Substring(0, maxLength);
        }

        /// <summary>
        /// The result is exactly maxLength long. Left-aligned cuts the end and pads on the right,
        /// e.g. 'AB' at 5 gives 'AB   '; right-aligned cuts the start and pads on the left, e.g.
        /// '7' at 3 with '0' gives '007'. Null counts as empty.
        /// </summary>
        public static string FixedLength(this string s, int maxLength, char paddingChar = ' ', bool leftAligned = true)
        {
            var input = s ?? string.Empty;

            if (leftAligned)
            {
                return input.LimitRight(maxLength).PadRight(maxLength, paddingChar);
            }
            return input.LimitLeft(maxLength).PadLeft(maxLength, paddingChar);
        }
    }
}
