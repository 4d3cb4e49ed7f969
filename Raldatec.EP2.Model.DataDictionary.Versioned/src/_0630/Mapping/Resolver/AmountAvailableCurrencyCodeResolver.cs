/*
 * Supplies AmountAvailableCurrencyCode for a 0630 authorisation response, leaving it null for
 * purchase authorisations and online advices and mapping it from the source otherwise.
 */
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Resolver
{
    /// <summary>
    /// Used when the AmountAvailableCurrencyCode should be null
    /// </summary>
    public class AmountAvailableCurrencyCodeResolver : IValueResolver<AuthorisationResponse, _0630.Messages.FE.AuthorisationResponse, short?>
    {
        public short? Resolve(AuthorisationResponse source, _0630.Messages.FE.AuthorisationResponse destination, short? destMember, ResolutionContext context)
        {
            // For AuthorisationPurchase or OnlineAdvice the member stays null, whatever
            // AmountAvailable holds.
            if (source.TransactionTypeExtension == Unversioned.DataElements.TransactionTypeExtension.AuthorisationPurchase ||
                source.TransactionTypeExtension == Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice)
            {
                return null;
            }
            else
            {
                // Any other transaction type maps AmountAvailable itself to short? through the
                // active mapper, so the result depends on the map registered for that source type.
                return context.Mapper.Map<short?>(source.AmountAvailable);
            }
        }
    }
}
