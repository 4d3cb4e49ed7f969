/*
 * Supplies the nullable currency code for the available amount when an unversioned authorisation
 * response is mapped to the 0710 one. It is left null for purchase authorisations and online
 * advices.
 */
using ValueResolver = AutoMapper.IValueResolver<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse, Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE.AuthorisationResponse, System.Nullable<short>>;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Resolver
{
    using AutoMapper;

    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

    using Messages = Model.DataDictionary.Versioned._0710.Messages;

    public class AmountAvailableCurrencyCodeResolver : ValueResolver
    {
        public short? Resolve(Unversioned.Messages.FE.AuthorisationResponse source, Messages.FE.AuthorisationResponse destination, short? destMember, ResolutionContext context)
        {
            // For either of these two transaction type extensions the result is null whatever
            // AmountAvailable holds. Otherwise the value comes from whatever conversion the mapper
            // running this resolution has for it.
            if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase
                || source.TransactionTypeExtension == TransactionTypeExtension.OnlineAdvice)
            {
                return null;
            }

            return context.Mapper.Map<short?>(source.AmountAvailable);
        }
    }
}
