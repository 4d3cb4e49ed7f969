namespace Raldatec.Common.AmountLibrary.Resources
{
    /// <summary>
    /// One ISO 4217 currency: numeric code and number of minor-unit digits.
    /// </summary>
    public class Currency
    {
        public Currency(int isoThreeDigitNumericCode, int decimalDigits)
        {
            ISOThreeDigitNumericCode = isoThreeDigitNumericCode;
            DecimalDigits = decimalDigits;
        }

        public int ISOThreeDigitNumericCode { get; }

        public int DecimalDigits { get; }
    }
}
