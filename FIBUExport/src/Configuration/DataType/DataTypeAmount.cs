using System;
using System.Globalization;

namespace FIBUExport.Configuration.DataType
{
	/// <summary>
	/// An amount with the decimal and group separators of the field's culture, optionally signed.
	/// </summary>
	[DataTypeInfo("5B0D1B61-4D1F-4C84-9E3B-0F6C3D2A7E11", "S610", false, typeof(decimal), false)]
	public class DataTypeAmount : DataTypeStrategy
	{
		public override bool Enable => true;

		public override string GetDefaultPattern(CultureInfo cultureInfo)
		{
			return "";
		}

		/// <summary>
		/// A blank value is 0, like a blank numeric value.
		/// </summary>
		public override object Convert(string value, string pattern, CultureInfo cultureInfo)
		{
			if (value.Trim().Length == 0)
			{
				return 0m;
			}
			decimal result;
			if (!decimal.TryParse(value.Trim(), NumberStyles.Number, cultureInfo, out result))
			{
				throw new Exception(string.Format("Failed to convert '{0}' into amount data type.", value));
			}
			return result;
		}

		public override string GetHelpHTML()
		{
			return "";
		}

		public override string FormatValue(object value)
		{
			return ((decimal)value).ToString("0.00", CultureInfo.InvariantCulture);
		}
	}
}
