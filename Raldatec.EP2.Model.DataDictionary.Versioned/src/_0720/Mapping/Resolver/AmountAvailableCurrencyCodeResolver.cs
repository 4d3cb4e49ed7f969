namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Resolver
{
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using AutoMapper;
    using AuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;
    using VersionedAuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE.AuthorisationResponse;
    
    /// <summary>
    /// Resolver for determining the amount available currency code from a authorisation response.
    /// </summary>
    public class AmountAvailableCurrencyCodeResolver : IValueResolver<AuthorisationResponse, VersionedAuthorisationResponse, short?>
    {
        /// <summary>
        /// Returns the currency code for the amount available, or null when the transaction type
        /// extension marks an authorisation purchase or online advice. Any other type, including an
        /// unset one, falls through to the mapped value.
        /// </summary>
        public short? Resolve(AuthorisationResponse source, VersionedAuthorisationResponse destination, short? destMember, ResolutionContext context)
        {
            if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase || source.TransactionTypeExtension == TransactionTypeExtension.OnlineAdvice)
            {
                // Amount available should only be set for authorisation responses (request transaction types are set for both requests and responses)
                return null;
            }

            // The conversion goes through the configured mapper, so the short? result depends on
            // whichever mapping is registered for the source member's type.
            return context.Mapper.Map<short?>(source.AmountAvailable);
        }
    }
}
