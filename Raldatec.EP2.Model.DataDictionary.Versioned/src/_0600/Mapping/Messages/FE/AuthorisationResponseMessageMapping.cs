/*
 * Registers AutoMapper maps that convert an authorisation response between the version 0600 form,
 * where the fields sit inside a nested AuthorisationResponse container of the message, and the
 * flat unversioned AuthorisationResponse. The first map flattens that container into the flat
 * type. The second wraps a flat response into a message by handing the whole source to the nested
 * container, and the third fills that container. These maps only take effect if CreateMap runs on
 * the expression before a mapper configuration is built from it. Members with no counterpart on
 * the other side are ignored explicitly, so they keep their default values and still pass
 * AutoMapper's configuration validation.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System;
using System.Text;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Resolver;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.FE
{
   /// <summary>
   /// Holds no state of its own; all maps go into the configuration expression the caller passes
   /// in.
   /// </summary>
   public static class AuthorisationResponseMessageMapping
   {
      /// <summary>
      /// Adds three type maps to mapperCfg. The argument is used without a null check, so a null
      /// expression fails on the first CreateMap call.
      /// </summary>
      public static void CreateMap( MapperConfigurationExpression mapperCfg )
      {
         // Flattening map: every mapped member reads from src.AuthorisationResponse.
         // AmountAuthorised and AmountOther become an Amount with only Value set, or null when the
         // source value is empty. AmountAvailable is built only when both the amount and its
         // currency code have values. The decimal digit count comes from the currency table entry
         // for that code and is cast to Byte before being passed to AmountConverter. If either
         // value is missing, for example an amount with a null currency code, the result is null.
         // Destination members marked Ignore stay at their defaults after mapping.
         mapperCfg
            .CreateMap<Versioned._0600.Messages.FE.AuthorisationResponseMessage , Unversioned.Messages.FE.AuthorisationResponse>()
            .ForMember( dst => dst.AcquirerId , opt => opt.MapFrom( src => src.AuthorisationResponse.AcquirerId ) )
            .ForMember( dst => dst.AdditionalInfo , opt => opt.Ignore() )
            .ForMember( dst => dst.AmountAuthorised , opt => opt.MapFrom( src => src.AuthorisationResponse.AmountAuthorised.HasValue
                                                                                 ? new Amount
                                                                                       {
                                                                                          Value          = src.AuthorisationResponse.AmountAuthorised.Value
                                                                                       }
                                                                                 : null ) )
            .ForMember( dst => dst.AmountAvailable , opt => opt.MapFrom( src => src.AuthorisationResponse.AmountAvailable.HasValue && src.AuthorisationResponse.AmountAvailableCurrencyCode.HasValue
                                                                               ? Converter.AmountConverter.Convert( src.AuthorisationResponse.AmountAvailable , src.AuthorisationResponse.AmountAvailableCurrencyCode , ( Byte ) Raldatec.Common.AmountLibrary.Resources.CurrencyTable.GetCurrency( src.AuthorisationResponse.AmountAvailableCurrencyCode.Value ).DecimalDigits )
                                                                               : null ) )
            .ForMember( dst => dst.AmountOther , opt => opt.MapFrom( src => src.AuthorisationResponse.AmountOther.HasValue
                                                                            ? new Amount
                                                                                  {
                                                                                     Value          = src.AuthorisationResponse.AmountOther.Value
                                                                                  }
                                                                            : null ) )
            .ForMember( dst => dst.AmountReservation , opt => opt.Ignore() )
            .ForMember( dst => dst.AsrpData , opt => opt.Ignore() )
            .ForMember( dst => dst.AuthorisationCode , opt => opt.MapFrom( src => src.AuthorisationResponse.AuthorisationCode ) )
            .ForMember( dst => dst.AuthorisationResponseCode , opt => opt.MapFrom( src => src.AuthorisationResponse.AuthorisationResponseCode ) )
            .ForMember( dst => dst.AuthorisationResult , opt => opt.MapFrom( src => src.AuthorisationResponse.AuthorisationResult ) )
            .ForMember( dst => dst.BalanceExpirationDate , opt => opt.MapFrom( src => src.AuthorisationResponse.BalanceExpirationDate ) )
            .ForMember( dst => dst.CardType , opt => opt.Ignore() )
            .ForMember( dst => dst.Cardholder , opt => opt.Ignore() )
            .ForMember( dst => dst.CustomerData , opt => opt.Ignore() )
            .ForMember( dst => dst.Installment , opt => opt.Ignore() )
            .ForMember( dst => dst.IsDeferred , opt => opt.Ignore() )
            .ForMember( dst => dst.IssuerAuthenticationData , opt => opt.MapFrom( src => src.AuthorisationResponse.IssuerAuthenticationData ) )
            .ForMember( dst => dst.IssuerScript , opt => opt.MapFrom( src => src.AuthorisationResponse.IssuerScript ) )
            .ForMember( dst => dst.LastFourDigitsOfPan , opt => opt.Ignore() )
            .ForMember( dst => dst.MessageNumber , opt => opt.MapFrom( src => src.AuthorisationResponse.MessageNumber ) )
            .ForMember( dst => dst.OriginalReservationData , opt => opt.Ignore() )
            .ForMember( dst => dst.OriginalReservationEmvData , opt => opt.MapFrom( src => src.AuthorisationResponse.OriginalReservationEmvData ) )
            .ForMember( dst => dst.OriginalTransactionData , opt => opt.Ignore() )
            .ForMember( dst => dst.OriginalTransactionReferenceNumber , opt => opt.Ignore() )
            .ForMember( dst => dst.PaymentAccountReference , opt => opt.Ignore() )
            .ForMember( dst => dst.PinRetryCounter , opt => opt.MapFrom( src => src.AuthorisationResponse.PinRetryCounter ) )
            .ForMember( dst => dst.PreAuthorisationExpirationDate , opt => opt.Ignore() )
            .ForMember( dst => dst.RestrictionsPerAid , opt => opt.Ignore() )
            .ForMember( dst => dst.SchemeTransactionIdentifier , opt => opt.Ignore() )
            .ForMember( dst => dst.SubBrand , opt => opt.MapFrom( src => src.AuthorisationResponse.SubBrand ) )
            .ForMember( dst => dst.TerminalId , opt => opt.MapFrom( src => src.AuthorisationResponse.TerminalId ) )
            .ForMember( dst => dst.TransactionReferenceNumber , opt => opt.MapFrom( src => src.AuthorisationResponse.TransactionReferenceNumber ) )
            .ForMember( dst => dst.TransactionSequenceCounter , opt => opt.MapFrom( src => src.AuthorisationResponse.TransactionSequenceCounter ) )
            .ForMember( dst => dst.TriggerTerminalInit , opt => opt.MapFrom( src => src.AuthorisationResponse.TriggerTerminalInit ) )
            .ForMember( dst => dst.PosEntryMode , opt => opt.Ignore() )
            .ForMember( dst => dst.TransactionTypeExtension , opt => opt.Ignore() );

         // Wrapping map: the nested AuthorisationResponse member receives the whole flat source,
         // so AutoMapper applies the container map below to fill it. ParentContainer and
         // Ep2Extensions are not set here.
         mapperCfg
            .CreateMap<Unversioned.Messages.FE.AuthorisationResponse , Versioned._0600.Messages.FE.AuthorisationResponseMessage>()
            .ForMember( dst => dst.ParentContainer , opt => opt.Ignore() )
            .ForMember( dst => dst.Ep2Extensions , opt => opt.Ignore() )
            .ForMember( dst => dst.AuthorisationResponse , opt => opt.MapFrom( src => src ) );

         // Container map: AmountAvailable and AmountAvailableCurrencyCode are produced by resolver
         // classes rather than by name matching. AuthorisationResult also takes the whole flat
         // response, so a map from the unversioned response to that member's type must be present
         // in the same configuration. All other container members are filled by AutoMapper's
         // same-name convention.
         mapperCfg
            .CreateMap<Unversioned.Messages.FE.AuthorisationResponse , Versioned._0600.Messages.FE.AuthorisationResponse>()
            .ForMember( dst => dst.ParentContainer , opt => opt.Ignore() )
            .ForMember( dst => dst.Ep2Extensions , opt => opt.Ignore() )
            .ForMember( dst => dst.AmountAvailable , opt => opt.MapFrom<AmountAvailableResolver>() )
            .ForMember( dst => dst.AmountAvailableCurrencyCode , opt => opt.MapFrom<AmountAvailableCurrencyCodeResolver>() )
            .ForMember( dst => dst.AuthorisationResult , opt => opt.MapFrom( src => src ) );
      }
   }
}
