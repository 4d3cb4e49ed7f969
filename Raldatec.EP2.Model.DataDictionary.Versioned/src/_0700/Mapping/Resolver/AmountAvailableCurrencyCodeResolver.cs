/*
 * A value resolver that fills a nullable short on the 0700 authorisation response from the
 * unversioned message's AmountAvailable.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Resolver
{
  using AutoMapper;
  
  using MessageAuthorisationResponse = DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;

  public class AmountAvailableCurrencyCodeResolver : IValueResolver<MessageAuthorisationResponse, DataDictionary.Versioned._0700.Messages.FE.AuthorisationResponse, short?>
  {
    public short? Resolve(
      MessageAuthorisationResponse source,
      DataDictionary.Versioned._0700.Messages.FE.AuthorisationResponse destination,
      short? destMember,
      ResolutionContext context)
    {
      // For AuthorisationPurchase or OnlineAdvice the result is null whatever AmountAvailable
      // holds. Any other extension converts AmountAvailable through the context mapper's short?
      // map.
      return
        (source.TransactionTypeExtension == DataDictionary.Unversioned.DataElements.TransactionTypeExtension.AuthorisationPurchase ||
         source.TransactionTypeExtension == DataDictionary.Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice)
          ? default(short?)
          : context.Mapper.Map<short?>(source.AmountAvailable);
    }
  }
}
