/*
 * Supplies the 0501 AmountAvailable when an unversioned authorisation response is mapped to its
 * 0501 form, suppressing it for some transaction types.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using AutoMapper;
using System;
using Model = Raldatec.EP2.Model;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Resolver
{
  public class AmountAvailableResolver : IValueResolver<Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse, Model.DataDictionary.Versioned._0501.Messages.FE.AuthorisationResponse, Int64?>
  {
    public long? Resolve(Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse source, Model.DataDictionary.Versioned._0501.Messages.FE.AuthorisationResponse destination, long? destMember, ResolutionContext context)
    {
      // For AuthorisationPurchase or OnlineAdvice the amount is dropped even when present, so an
      // amount of 500 yields null. Any other type maps it through the current mapper to long?.
      if (source.TransactionTypeExtension == TransactionTypeExtension.AuthorisationPurchase ||
        source.TransactionTypeExtension == TransactionTypeExtension.OnlineAdvice)
      {
        return null;
      }

      return context.Mapper.Map<long?>(source.AmountAvailable);
    }
  }
}
