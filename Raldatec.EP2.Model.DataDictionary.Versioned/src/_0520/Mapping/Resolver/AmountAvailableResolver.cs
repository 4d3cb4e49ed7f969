/*
 * Works out the amount-available value when an unversioned FE authorisation response is mapped to
 * its versioned 0520 form, leaving it empty for two transaction type extensions.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Resolver
{
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using AutoMapper;
    using UnversionedModelFE = Unversioned.Messages.FE;
    using VersionedModelFE = Model.DataDictionary.Versioned._0520.Messages.FE;

    /// <summary>
    /// Used as an AutoMapper member resolver; the nullable result lets the versioned member be left
    /// empty.
    /// </summary>
    public class AmountAvailableResolver : IValueResolver<UnversionedModelFE.AuthorisationResponse, VersionedModelFE.AuthorisationResponse, long?>
    {
        public long? Resolve(UnversionedModelFE.AuthorisationResponse source, VersionedModelFE.AuthorisationResponse destination, long? destMember, ResolutionContext context)
        {
            // Example: for OnlineAdvice the result is null whatever AmountAvailable holds, so the
            // versioned response carries no amount.
            if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase || source.TransactionTypeExtension == TransactionTypeExtension.OnlineAdvice)
            {
                return null;
            }
            else
            {
                // Every other extension goes through context.Mapper, so the conversion to long?
                // follows whatever the active configuration defines for the source value's type.
                return context.Mapper.Map<long?>(source.AmountAvailable);
            }
        }
    }
}
