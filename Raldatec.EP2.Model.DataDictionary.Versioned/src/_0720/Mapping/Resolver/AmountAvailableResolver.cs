namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Resolver
{
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using AutoMapper;
    using AuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;
    using VersionedAuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.FE.AuthorisationResponse;

    /// <summary>
    /// Resolver for determining the amount available from a authorisation response.
    /// </summary>
    public class AmountAvailableResolver : IValueResolver<AuthorisationResponse, VersionedAuthorisationResponse, long?>
    {
        /// <summary>
        /// Returns the amount available, or null for authorisation purchase and online advice. The
        /// same two types are excluded in AmountAvailableCurrencyCodeResolver, so amount and
        /// currency are left empty together.
        /// </summary>
        public long? Resolve(AuthorisationResponse source, VersionedAuthorisationResponse destination, long? destMember, ResolutionContext context)
        {
            if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase || source.TransactionTypeExtension == TransactionTypeExtension.OnlineAdvice)
            {
                // Amount available should only be set for authorisation responses (request transaction types are set for both requests and responses)
                return null;
            }

            // The mapper converts the source value to long?, so a null amount stays null here.
            return context.Mapper.Map<long?>(source.AmountAvailable);
        }
    }
}
