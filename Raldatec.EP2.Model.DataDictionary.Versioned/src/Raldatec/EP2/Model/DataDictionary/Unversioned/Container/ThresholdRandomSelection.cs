/*
 * Pairs a currency code with a random-selection threshold held as raw bytes.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    public class ThresholdRandomSelection
    {
        public short CurrencyCode { get; set; }
        public byte[] ThresholdRandom { get; set; }
    }
}
