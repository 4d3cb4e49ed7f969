namespace Raldatec.Common.AmountLibrary.Resources
{
    /// <summary>
    /// One ISO 4217 currency: letter code, numeric code and number of minor-unit digits.
    /// </summary>
    public class Currency
    {
        public Currency(string isoThreeLetterCode, int isoThreeDigitNumericCode, int decimalDigits)
        {
            ISOThreeLetterCode = isoThreeLetterCode;
            ISOThreeDigitNumericCode = isoThreeDigitNumericCode;
            DecimalDigits = decimalDigits;
        }

        public string ISOThreeLetterCode { get; }

        public int ISOThreeDigitNumericCode { get; }

        public int DecimalDigits { get; }

        public override string ToString()
        {
            return ISOThreeLetterCode;
        }
    }
}
