using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using FIBUExport.Configuration.DataType;

namespace FIBUExport.Common
{
    /// <summary>
    /// Builds the regular expression that finds a value of a data type inside captured text.
    /// </summary>
    public static class RegExHelper
    {
        /// <summary>
        /// Dates follow the pattern (or the culture's short date pattern), amounts the culture's
        /// separators, numbers are digit runs; any other type takes the whole text.
        /// </summary>
        public static string GetRegExPattern(DataTypeStrategy dataType, string pattern, CultureInfo culture)
        {
            if (dataType is DataTypeDate)
            {
                return GetDatePattern(string.IsNullOrEmpty(pattern) ? dataType.GetDefaultPattern(culture) : pattern);
            }
            if (dataType is DataTypeAmount)
            {
                string group = Regex.Escape(culture.NumberFormat.NumberGroupSeparator);
                string dec = Regex.Escape(culture.NumberFormat.NumberDecimalSeparator);
                return @"-?\d(?:" + group + @"?\d)*(?:" + dec + @"\d+)?";
            }
            if (dataType is DataTypeNumeric)
            {
                return @"-?\d+";
            }
            return @".+";
        }

        private static string GetDatePattern(string datePattern)
        {
            StringBuilder regex = new StringBuilder();
            int i = 0;
            while (i < datePattern.Length)
            {
                char c = datePattern[i];
                int run = 1;
                while (i + run < datePattern.Length && datePattern[i + run] == c)
                {
                    run++;
                }
                switch (c)
                {
                    case 'd':
                    case 'M':
                    case 'H':
                    case 'h':
                    case 'm':
                    case 's':
                        regex.Append(run == 1 ? @"\d{1,2}" : @"\d{2}");
                        break;
                    case 'y':
                        regex.Append(run <= 2 ? @"\d{2}" : @"\d{4}");
                        break;
                    default:
                        regex.Append(Regex.Escape(new string(c, run)));
                        break;
                }
                i += run;
            }
            return regex.ToString();
        }
    }
}
