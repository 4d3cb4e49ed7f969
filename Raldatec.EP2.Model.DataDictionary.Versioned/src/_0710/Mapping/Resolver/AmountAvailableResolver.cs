/*
 * Supplies the nullable available amount when an unversioned authorisation response is mapped to
 * the 0710 one, with the same test as the currency code resolver, so both values are dropped
 * together.
 */
using ValueResolver = AutoMapper.IValueResolver<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse, Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.FE.AuthorisationResponse, System.Nullable<long>>;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Resolver
{
    using AutoMapper;

    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

    public class AmountAvailableResolver : ValueResolver
    {
        public long? Resolve(Unversioned.Messages.FE.AuthorisationResponse source, _0710.Messages.FE.AuthorisationResponse destination, long? destMember, ResolutionContext context)
        {
            if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase
                || source.TransactionTypeExtension == TransactionTypeExtension.OnlineAdvice)
            {
                return null;
            }

            // Any other transaction type extension has AmountAvailable converted to long? by the
            // current mapper, so the result depends on the conversion configured there.
            return context.Mapper.Map<long?>(source.AmountAvailable);
        }
    }
}
