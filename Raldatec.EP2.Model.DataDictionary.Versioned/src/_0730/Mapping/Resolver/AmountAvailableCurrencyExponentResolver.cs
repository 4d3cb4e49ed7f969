/*
 * Resolves the amount-available currency exponent in a 0730 authorisation response from the
 * unversioned AmountAvailable element, or returns null for certain transaction types.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Resolver {

    public class AmountAvailableCurrencyExponentResolver : IValueResolver<AuthorisationResponse, _0730.Messages.FE.AuthorisationResponse, byte?> {
        public byte? Resolve(AuthorisationResponse source, _0730.Messages.FE.AuthorisationResponse destination, byte? destMember, ResolutionContext context) {
            // For AuthorisationPurchase or OnlineAdvice the exponent stays null; any other type
            // maps the entire AmountAvailable element to byte? through the context mapper.
            if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase || source.TransactionTypeExtension == TransactionTypeExtension.OnlineAdvice) {
                return null;
            } else {
                return context.Mapper.Map<byte?>(source.AmountAvailable);
            }
        }
    }
}
