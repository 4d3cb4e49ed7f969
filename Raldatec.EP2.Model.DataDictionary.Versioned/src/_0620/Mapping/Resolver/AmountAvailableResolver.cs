namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Resolver
{
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
    using AutoMapper;

    /// <summary>
    /// Provides calculation for amount value.
    /// </summary>
    public class AmountAvailableResolver : IValueResolver<AuthorisationResponse,
        Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE.AuthorisationResponse, long?>
    {
        /// <summary>
        /// Resolves <see cref="AuthorisationResponse.AmountAvailable" /> to <see cref="long"/> value for Version 0620.
        /// </summary>
        /// <param name="source">The source message.</param>
        /// <param name="destination">The destination message.</param>
        /// <param name="destMember">The destination member.</param>
        /// <param name="context">The current resolution context.</param>
        /// <returns>
        ///   The available amount.
        /// </returns>
        public long? Resolve(AuthorisationResponse source, Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE.AuthorisationResponse destination,
            long? destMember, ResolutionContext context)
        {
            // Purchase authorisations and online advices leave the amount null; this has to match
            // the rule in AmountAvailableCurrencyCodeResolver.
            if (source.TransactionTypeExtension == Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.AuthorisationPurchase
                || source.TransactionTypeExtension == Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice)
            {
                //amountAvailable not set, defined outside
                return null;
            }

            // The amount is mapped to a long through the shared mapper, so a map from the amount
            // type to long? must exist.
            return context.Mapper.Map<long?>(source.AmountAvailable);
        }
    }
}
