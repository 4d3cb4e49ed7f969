using System;
using System.Globalization;
using System.Text;

namespace FIBUExport.Configuration.DataType
{
	/// <summary>
	/// A date in the layout given by the field's pattern (e.g. "dd.MM.yyyy"); without a pattern
	/// the culture's own date format is used.
	/// </summary>
	[DataTypeInfo("A776E85C-3CA7-4E00-9196-46C27FDF1587", "S606", true, typeof(DateTime), true)]
	public class DataTypeDate : DataTypeStrategy
	{
		public override bool Enable => true;

		public override string GetDefaultPattern(CultureInfo cultureInfo)
		{
			return cultureInfo.DateTimeFormat.ShortDatePattern;
		}

		/// <summary>
		/// A blank value gives null, so the caller decides whether a missing date is an error.
		/// </summary>
		public override object Convert(string value, string pattern, CultureInfo cultureInfo)
		{
			if (value.Trim().Length == 0)
			{
				return null;
			}
			DateTime result;
			bool ok = string.IsNullOrEmpty(pattern)
				? DateTime.TryParse(value.Trim(), cultureInfo, DateTimeStyles.None, out result)
				: DateTime.TryParseExact(value.Trim(), pattern, cultureInfo, DateTimeStyles.None, out result);
			if (!ok)
			{
				throw new Exception(string.Format("Failed to convert '{0}' into date data type with pattern '{1}'.", value, pattern));
			}
			return result;
		}

		public override string GetHelpHTML()
		{
			StringBuilder html = new StringBuilder();
			html.AppendLine("<table>");
			html.AppendLine("<tr><td>d / dd</td><td>1-31 / 01-31</td></tr>");
			html.AppendLine("<tr><td>M / MM</td><td>1-12 / 01-12</td></tr>");
			html.AppendLine("<tr><td>yy / yyyy</td><td>24 / 2024</td></tr>");
			html.AppendLine("<tr><td>HH:mm:ss</td><td>13:45:00</td></tr>");
			html.AppendLine("</table>");
			return html.ToString();
		}

		public override string FormatValue(object value)
		{
			return ((DateTime)value).ToString("dd.MM.yyyy");
		}
	}
}
