/*
 * A value resolver that fills a nullable long on the 0700 authorisation response from the
 * unversioned message's AmountAvailable.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Resolver
{
  using AutoMapper;

  using MessageAuthorisationResponse = DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;

  public class AmountAvailableResolver : IValueResolver<MessageAuthorisationResponse, DataDictionary.Versioned._0700.Messages.FE.AuthorisationResponse, long?>
  {
    public long? Resolve(
      MessageAuthorisationResponse source,
      DataDictionary.Versioned._0700.Messages.FE.AuthorisationResponse destination,
      long? destMember,
      ResolutionContext context)
    {
      // The same two extensions apply as in the currency code resolver: AuthorisationPurchase and
      // OnlineAdvice yield null. Otherwise AmountAvailable goes through the context mapper's long?
      // map.
      return
        (source.TransactionTypeExtension == DataDictionary.Unversioned.DataElements.TransactionTypeExtension.AuthorisationPurchase ||
         source.TransactionTypeExtension == DataDictionary.Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice)
          ? default(long?)
          : context.Mapper.Map<long?>(source.AmountAvailable);
    }
  }
}
