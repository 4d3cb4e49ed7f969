using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Common.Types;

#pragma warning disable 1591
namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter
{
    /// <summary>
    /// This static class is used to convert the transaction currency code from the domain model.
    /// </summary>
    /// <remarks>
    /// This code is used in several different containers.
    /// </remarks>
    public static class Ep2ContainerTransactionCurrencyCodeConverter
    {
        /// <summary>
        /// A null container or a code absent from the whole parent chain counts as missing. That
        /// throws InputCurrencyCodeRequired by default, or yields null when failOnError is false.
        /// </summary>
        public static short? Convert(Ep2Container ep2Container, bool failOnError = true)
        {
            //The transaction currency code is present in several different containers
            var transactionCurrencyCode = Ep2ContainerPropertyConverter<short?>.Convert(ep2Container, "TransactionCurrencyCode");

            if (transactionCurrencyCode == null)
            {
                if (failOnError)
                {
                    throw new Ep2ErrorException(
                        ErrorCode.InputCurrencyCodeRequired,
                        "Could not find TransactionCurrencyCode in request"
                    );
                }

                return null;
            }

            return transactionCurrencyCode;
        }
    }
}
#pragma warning restore 1591
