/*
 * Holds one shared, mutable sample amount: a Value of 100 at exponent 2 means 1.00.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Client.GenericClientInterface.Templates
{
    public static class AmountTemplates
    {
        public static Amount Chf1 = new Amount { CurrencyCode = 756, CurrencyExponent = 2, Value = 100 };
    }
}
