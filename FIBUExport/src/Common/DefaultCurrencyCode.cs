/*
 * Five ISO 4217 currency codes offered as default currency values.
 */
namespace FIBUExport.Common
{
    public enum DefaultCurrencyCode
    {
        CHF,
        EUR,
        USD,
        JPY,
        GBP
    }
}
