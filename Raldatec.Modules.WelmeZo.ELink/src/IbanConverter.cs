using System.Globalization;
using System.Numerics;
using System.Text;

namespace Raldatec.Modules.WelmeZo
{
    /// <summary>
    /// Builds a Swiss IBAN (21 characters, no spaces) from an account number and the bank's
    /// clearing number.
    /// </summary>
    public class IbanConverter
    {
        public string GetIban(string accountNumber, string clearingNumber)
        {
            string account = Clean(accountNumber).PadLeft(12, '0');
            string clearing = Clean(clearingNumber).PadLeft(5, '0');
            string bban = clearing + account;

            // ISO 13616: BBAN + country + "00", letters as 10..35, check = 98 - (n mod 97)
            StringBuilder digits = new StringBuilder();
            foreach (char c in bban + "CH00")
                digits.Append(char.IsLetter(c) ? (c - 'A' + 10).ToString(CultureInfo.InvariantCulture) : c.ToString());
            int check = 98 - (int)(BigInteger.Parse(digits.ToString(), CultureInfo.InvariantCulture) % 97);

            return "CH" + check.ToString("00", CultureInfo.InvariantCulture) + bban;
        }

        private static string Clean(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in (value ?? string.Empty).ToUpperInvariant())
                if (char.IsLetterOrDigit(c))
                    sb.Append(c);
            return sb.ToString();
        }
    }
}
