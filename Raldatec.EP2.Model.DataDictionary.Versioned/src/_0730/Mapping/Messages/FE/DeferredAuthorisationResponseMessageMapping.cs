/*
 * Registers AutoMapper maps between the 0730 deferred authorisation response message and the
 * unversioned AuthorisationResponse, in both directions. The forward map flattens the nested
 * DeferredAuthorisationResponse body into the flat response and sets IsDeferred. The reverse
 * direction uses two maps: the message map hands the whole response to its body member, and the
 * body map then builds that body from it.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.FE
{
	public static class DeferredAuthorisationResponseMessageMapping
	{
		/// <summary>
		/// Adds the maps to the given configuration, so it has to run before a mapper is created
		/// from that configuration.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Every destination member is either mapped or explicitly ignored, so if the
			// configuration is validated, the ignored members are not reported as unmapped. A
			// missing AmountAuthorised gives a null Amount. A present one gives an Amount with
			// only Value set, so 500 becomes an Amount with Value 500 and no currency.
			// AmountAvailable instead goes through AmountConverter together with its currency code
			// and exponent. IsDeferred is always true.
			mapperCfg.CreateMap<_0730.Messages.FE.DeferredAuthorisationResponseMessage, Unversioned.Messages.FE.AuthorisationResponse>()
				 .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.AcquirerId))
				 .ForMember(dst => dst.AdditionalInfo, opt => opt.Ignore())
				 .ForMember(dst => dst.AmountAuthorised, opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.AmountAuthorised.HasValue ? new Unversioned.Amount { Value = src.DeferredAuthorisationResponse.AmountAuthorised.Value } : null))
				 .ForMember(dst => dst.AmountAvailable, opt => opt.MapFrom(src => Converter.AmountConverter.Convert(src.DeferredAuthorisationResponse.AmountAvailable, src.DeferredAuthorisationResponse.AmountAvailableCurrencyCode, src.DeferredAuthorisationResponse.AmountAvailableCurrencyExponent)))
				 .ForMember(dst => dst.AmountOther, opt => opt.Ignore())
				 .ForMember(dst => dst.AmountReservation, opt => opt.Ignore())
				 .ForMember(dst => dst.AsrpData, opt => opt.Ignore())
				 .ForMember(dst => dst.AuthorisationCode, opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.AuthorisationCode))
				 .ForMember(dst => dst.AuthorisationResponseCode, opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.AuthorisationResponseCode))
				 .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.AuthorisationResult))
				 .ForMember(dst => dst.BalanceExpirationDate, opt => opt.Ignore())
				 .ForMember(dst => dst.CardType, opt => opt.Ignore())
				 .ForMember(dst => dst.Cardholder, opt => opt.Ignore())
				 .ForMember(dst => dst.CustomerData, opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.CustomerData))
				 .ForMember(dst => dst.Installment, opt => opt.Ignore())
				 .ForMember(dst => dst.IsDeferred, opt => opt.MapFrom(src => true))
				 .ForMember(dst => dst.IssuerAuthenticationData, opt => opt.Ignore())
				 .ForMember(dst => dst.IssuerScript, opt => opt.Ignore())
				 .ForMember(dst => dst.LastFourDigitsOfPan, opt => opt.Ignore())
				 .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.MessageNumber))
				 .ForMember(dst => dst.OriginalReservationData, opt => opt.Ignore())
				 .ForMember(dst => dst.OriginalReservationEmvData, opt => opt.Ignore())
				 .ForMember(dst => dst.OriginalTransactionData, opt => opt.Ignore())
				 .ForMember(dst => dst.OriginalTransactionReferenceNumber, opt => opt.Ignore())
				 .ForMember(dst => dst.PaymentAccountReference, opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.PaymentAccountReference))
				 .ForMember(dst => dst.PinRetryCounter, opt => opt.Ignore())
				 .ForMember(dst => dst.PreAuthorisationExpirationDate, opt => opt.Ignore())
				 .ForMember(dst => dst.RestrictionsPerAid, opt => opt.Ignore())
				 .ForMember(dst => dst.SchemeTransactionIdentifier, opt => opt.Ignore())
				 .ForMember(dst => dst.SubBrand, opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.SubBrand))
				 .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.TerminalId))
				 .ForMember(dst => dst.TransactionReferenceNumber, opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.TransactionReferenceNumber))
				 .ForMember(dst => dst.TransactionSequenceCounter, opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.TransactionSequenceCounter))
				 .ForMember(dst => dst.TriggerTerminalInit, opt => opt.MapFrom(src => src.DeferredAuthorisationResponse.TriggerTerminalInit))
				 .ForMember(dst => dst.PosEntryMode, opt => opt.Ignore())
				 .ForMember(dst => dst.TransactionTypeExtension, opt => opt.Ignore());

			// The body is built by passing the whole response to the AuthorisationResponse to
			// DeferredAuthorisationResponse map registered below. Both maps therefore have to be
			// in the same configuration.
			mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, _0730.Messages.FE.DeferredAuthorisationResponseMessage>()
				 .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				 .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				 .ForMember(dst => dst.DeferredAuthorisationResponse, opt => opt.MapFrom(src => src));

			// Body members that are not listed here are matched by name. AuthorisationResult is
			// built from the whole response, not from a same-named member, so the configuration
			// also needs a map from AuthorisationResponse to that member's type.
			mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, _0730.Messages.FE.DeferredAuthorisationResponse>()
				 .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				 .ForMember(dst => dst.AuthorisationResult, opt => opt.MapFrom(src => src));
		}
	}
}
