/*
 * Supplies the AmountAvailable value when an unversioned authorisation response is mapped to the
 * 0510 response. For authorisation purchases and online advices it returns null, so no amount is
 * written. For any other transaction type the source amount is converted through the active
 * mapper.
 */
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using AutoMapper;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Resolver
{
    public class AmountAvailableResolver : IValueResolver<AuthorisationResponse,
        _0510.Messages.FE.AuthorisationResponse, long?>
    {
        public long? Resolve(AuthorisationResponse source, _0510.Messages.FE.AuthorisationResponse destination, long? destMember,
            ResolutionContext context)
        {
            if (IsAuthorisationPurchase(source))
            {
                return null;
            }

            // This relies on a map from the AmountAvailable type to long? in the same
            // configuration; without one, mapping fails at run time.
            return context.Mapper.Map<long?>(source.AmountAvailable);
        }

        private bool IsAuthorisationPurchase(AuthorisationResponse item)
        {
            return item.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase
                   || item.TransactionTypeExtension == TransactionTypeExtension.OnlineAdvice;
        }
    }
}
