/*
 * Supplies the available amount for a versioned authorisation response, leaving it empty for some
 * transaction kinds.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using AutoMapper;
using AuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;
using VersionedAuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.FE.AuthorisationResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Resolver
{
    public class AmountAvailableResolver : IValueResolver<AuthorisationResponse, VersionedAuthorisationResponse, long?>
    {
        public long? Resolve(AuthorisationResponse source, VersionedAuthorisationResponse destination, long? destMember, ResolutionContext context)
        {
            // For example, an OnlineAdvice response maps to null whatever its AmountAvailable
            // holds.
            if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase || source.TransactionTypeExtension == TransactionTypeExtension.OnlineAdvice)
            {
                return null;
            }

            // The value is converted through whatever long? map the running mapper has registered.
            return context.Mapper.Map<long?>(source.AmountAvailable);
        }
    }
}
