/*
 * Holds the minimum and maximum transaction amount, as longs, for one currency code.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    public class TransactionRange
    {
        public short CurrencyCode { get; set; }
        public long MaxTrxAmount { get; set; }
        public long MinTrxAmount { get; set; }
    }
}
