/*
 * Resolves the versioned response's available amount: it returns null for two transaction type
 * extensions and otherwise converts the source amount through the mapper in use.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using AutoMapper;
using DUFE = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using VFE = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.FE;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Resolver
{
    public class AmountAvailableResolver : IValueResolver<DUFE.AuthorisationResponse, VFE.AuthorisationResponse, long?>
    {
        public long? Resolve(DUFE.AuthorisationResponse source, VFE.AuthorisationResponse destination, long? destMember, ResolutionContext context)
        {
            // Example: an OnlineAdvice response that carries an available amount yields null, so
            // the versioned field stays empty; any other extension passes its amount through
            // context.Mapper.
            if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase
                || source.TransactionTypeExtension == TransactionTypeExtension.OnlineAdvice)
            {
                return null;
            }

            return context.Mapper.Map<long?>(source.AmountAvailable);
        }
    }
}
