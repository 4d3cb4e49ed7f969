/*
 * Pairs a currency code with a floor limit held as raw bytes.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    public class TerminalFloorLimit
    {
        public short CurrencyCode { get; set; }
        public byte[] FloorLimit { get; set; }
    }
}
