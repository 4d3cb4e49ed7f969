/*
 * Resolves the amount-available currency code in a 0730 authorisation response from the
 * unversioned response's AmountAvailable element, or leaves it null for certain transaction types.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Resolver {

    public class AmountAvailableCurrencyCodeResolver : IValueResolver<AuthorisationResponse, _0730.Messages.FE.AuthorisationResponse, short?> {
        public short? Resolve(AuthorisationResponse source, _0730.Messages.FE.AuthorisationResponse destination, short? destMember, ResolutionContext context) {
            // For OnlineAdvice or AuthorisationPurchase the result is null whatever
            // AmountAvailable holds; any other type maps the whole element to short? through the
            // context mapper.
            if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase || source.TransactionTypeExtension == TransactionTypeExtension.OnlineAdvice) {
                return null;
            } else {
                return context.Mapper.Map<short?>(source.AmountAvailable);
            }
        }
    }
}
