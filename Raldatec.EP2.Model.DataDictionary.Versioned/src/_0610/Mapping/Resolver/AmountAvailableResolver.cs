/*
 * Fills the nullable available amount on a 0610 authorisation response. For authorisation-purchase
 * and online-advice transactions the amount is always null. For other types the source value is
 * mapped.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.FE;
using AutoMapper;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Resolver
{
    public class AmountAvailableResolver : IValueResolver<Unversioned.Messages.FE.AuthorisationResponse, AuthorisationResponse, long?>
    {
        public long? Resolve(
            Unversioned.Messages.FE.AuthorisationResponse source,
            AuthorisationResponse destination,
            long? destMember,
            ResolutionContext context)
        {
            if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase
                || source.TransactionTypeExtension == TransactionTypeExtension.OnlineAdvice)
            {
                // No amount available for online transactions.
                return null;
            }
            // The conversion is delegated to the mapper's registered map from the AmountAvailable
            // type to long?, which must exist when the configuration is built.
            return context.Mapper.Map<long?>(source.AmountAvailable);
        }
    }
}
