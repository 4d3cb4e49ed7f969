/*
 * An immutable currency record holding a code, an ISO numeric code and a count of decimal digits;
 * equality and hashing use only the first two.
 */
using FIBUExport.Configuration;

namespace FIBUExport.Common
{
    public class CurrencyInfo
	{
		public string CurrencyCode { get; private set; }
		public int ISOThreeDigitNumericCode { get; private set; }
		public int DecimalDigits { get; private set; }

		/// <summary>
		/// Internal, so only code in this assembly, such as CurrencyTable, creates instances.
		/// </summary>
		internal CurrencyInfo(string currencyCode, int isoThreeDigitNumericCode, int decimalDigits)
		{
			this.CurrencyCode = currencyCode;
			this.DecimalDigits = decimalDigits;
			this.ISOThreeDigitNumericCode = isoThreeDigitNumericCode;
		}

		public override int GetHashCode()
		{
			// For example, a code hashing to 10 with numeric code 5 gives 10*29+5 = 295.
			int hashResult = this.CurrencyCode.GetHashCode() * 29;
			hashResult += this.ISOThreeDigitNumericCode;
			return hashResult;
		}

		/// <summary>
		/// DecimalDigits is ignored, which keeps Equals consistent with GetHashCode.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;

			if (!(obj is CurrencyInfo))
				return false;

			CurrencyInfo other = (CurrencyInfo)obj;

			if (other.CurrencyCode != this.CurrencyCode)
				return false;
			if (other.ISOThreeDigitNumericCode != this.ISOThreeDigitNumericCode)
				return false;
			return true;
		}
	}
}
