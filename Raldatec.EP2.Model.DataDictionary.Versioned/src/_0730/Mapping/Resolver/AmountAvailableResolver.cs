/*
 * Resolves the available amount in a 0730 authorisation response from the unversioned
 * AmountAvailable element, returning null for two transaction type extensions.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Resolver {

    public class AmountAvailableResolver : IValueResolver<AuthorisationResponse, _0730.Messages.FE.AuthorisationResponse, long?> {
        public long? Resolve(AuthorisationResponse source, _0730.Messages.FE.AuthorisationResponse destination, long? destMember, ResolutionContext context) {
            // For AuthorisationPurchase or OnlineAdvice the amount is null; otherwise the whole
            // AmountAvailable element is mapped to long? by the context mapper.
            if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase || source.TransactionTypeExtension == TransactionTypeExtension.OnlineAdvice) {
                return null;
            } else {
                return context.Mapper.Map<long?>(source.AmountAvailable);
            }
        }
    }
}
