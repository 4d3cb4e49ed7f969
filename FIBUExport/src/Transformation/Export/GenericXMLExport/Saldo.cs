using System.Globalization;

namespace FIBUExport.Transformation.Export.GenericXMLExport
{
    /// <summary>
    /// Running balance the PDF stylesheets keep while they list postings; handed to the XSLT as an
    /// extension object, so its methods take and give XPath strings.
    /// </summary>
    public class Saldo
    {
        private decimal value;

        public Saldo(decimal start)
        {
            this.value = start;
        }

        /// <summary>
        /// Adds the amount, as the export writes it (for example "1,234.56"), and returns the new
        /// balance, formatted with two decimals.
        /// </summary>
        public string Add(string amount)
        {
            this.value += decimal.Parse(amount, NumberStyles.Number);
            return Get();
        }

        public string Get()
        {
            return this.value.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }
}
