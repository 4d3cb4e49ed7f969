namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Resolver
{
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
    using AutoMapper;

    /// <summary>
    /// Provides calculation for currency code.
    /// </summary>
    public class AmountAvailableCurrencyCodeResolver : IValueResolver<AuthorisationResponse,
        Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE.AuthorisationResponse, short?>
    {
        /// <summary>
        /// Resolves <see cref="AuthorisationResponse.AmountAvailable" /> to <see cref="short"/> value for Version 0620.
        /// </summary>
        /// <param name="source">The source message.</param>
        /// <param name="destination">The destination message.</param>
        /// <param name="destMember">The destination member.</param>
        /// <param name="context">The current resolution context.</param>
        /// <returns>
        ///   The currency code of the available amount.
        /// </returns>
        public short? Resolve(AuthorisationResponse source, Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.FE.AuthorisationResponse destination,
            short? destMember, ResolutionContext context)
        {
            // For purchase authorisations and online advices the currency code stays null. It must
            // follow the same rule as AmountAvailableResolver, or an amount could be sent without
            // its currency or the other way round.
            if (source.TransactionTypeExtension == Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.AuthorisationPurchase
                || source.TransactionTypeExtension == Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice)
            {
                //amountAvailable not set, defined outside
                return null;
            }

            // The amount is mapped to a short through the shared mapper, so the map from the
            // amount type to short? must be registered.
            return context.Mapper.Map<short?>(source.AmountAvailable);
        }
    }
}
