/*
 * Fills the nullable currency code of the available amount on a 0610 authorisation response. The
 * code is left null for authorisation-purchase and online-advice transactions. For any other
 * transaction type it comes from source.AmountAvailable.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.FE;
using AutoMapper;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Resolver
{
    public class AmountAvailableCurrencyCodeResolver : IValueResolver<Unversioned.Messages.FE.AuthorisationResponse, AuthorisationResponse, short?>
    {
        public short? Resolve(
            Unversioned.Messages.FE.AuthorisationResponse source,
            AuthorisationResponse destination,
            short? destMember,
            ResolutionContext context)
        {
            if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase
                || source.TransactionTypeExtension == TransactionTypeExtension.OnlineAdvice)
            {
                // No amount available for online transactions.
                return null;
            }
            // The mapper's registered map from the AmountAvailable type to short? supplies the
            // code, so that map defines the conversion and its result for a missing amount.
            return context.Mapper.Map<short?>(source.AmountAvailable);
        }
    }
}
