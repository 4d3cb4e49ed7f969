/*
 * Registers three AutoMapper maps for reconciliation detail records: from the unversioned detail
 * to the 0600 container type, from an unversioned financial record to the same 0600 type, and from
 * the 0600 type back to the unversioned detail. On the way out, the single transaction timestamp
 * is split into separate date and time fields using the shared Ep2DateTimeConverter. On the way
 * back in, those fields are joined again, and each amount is rebuilt from its value, its currency
 * code and the parent container.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
	public class BatchDataReconciliationDetailMapping
	{
		public BatchDataReconciliationDetailMapping()
		{

		}

		/// <summary>
		/// Adds the maps to the given configuration, so it has to run before that configuration
		/// builds a mapper. The converter is captured by the lambdas and used each time a map runs,
		/// not only here.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
		{
			mapperCfg.CreateMap<DataDictionary.Unversioned.Container.BatchDataReconciliationDetail, _0600.Container.BatchDataReconciliationDetail>()
				.ForMember(dest => dest.ParentContainer, opt => { opt.Ignore(); })
				.ForMember(dest => dest.AmountFee, opt =>
				{
					opt.MapFrom(src => src.AmountFee);
				})
				.ForMember(dest => dest.AmountFeeCurrencyCode, opt =>
				{
					// The currency code takes the same source amount object as AmountFee, so both
					// the value and its code come from one source member.
					opt.MapFrom(src => src.AmountFee);
				})
				.ForMember(dest => dest.AmountOther, opt =>
				{
					opt.MapFrom(src => src.AmountOther);
				})
				.ForMember(dest => dest.AmountSettlement, opt =>
				{
					opt.MapFrom(src => src.AmountSettlement);
				})
				.ForMember(dest => dest.AmountSettlementCurrencyCode, opt =>
				{
					opt.MapFrom(src => src.AmountSettlement);
				})
				.ForMember(dest => dest.SalesSlipIdentifier, opt =>
				{
					opt.MapFrom(src => src.SalesSlipId);
				})
				.ForMember(dest => dest.SettlementIdentifier, opt =>
				{
					opt.MapFrom(src => src.SettlementId);
				})
				.ForMember(dest => dest.TransactionAmount, opt =>
				{
					opt.MapFrom(src => src.TransactionAmount);
				})
				.ForMember(dest => dest.TransactionCurrencyCode, opt =>
				{
					opt.MapFrom(src => src.TransactionAmount);
				})
				.ForMember(dest => dest.TransactionDate, opt =>
				{
					// Date and time are taken from one TransactionDateTime, so the two 0600 fields
					// always describe the same instant.
					opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime));
				})
				.ForMember(dest => dest.TransactionTime, opt =>
				{
					opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime));
				});

			// Members that a financial record cannot supply are ignored explicitly, so they stay
			// unset on the result.
			mapperCfg.CreateMap<DataDictionary.Unversioned.Container.BatchDataFinancial, _0600.Container.BatchDataReconciliationDetail>()
				.ForMember(dest => dest.ParentContainer, opt => { opt.Ignore(); })
				.ForMember(dest => dest.AcquirerPaymentDate, opt => { opt.Ignore(); })
				.ForMember(dest => dest.AmountFee, opt => { opt.Ignore(); })
				.ForMember(dest => dest.AmountFeeCurrencyCode, opt => { opt.Ignore(); })
				.ForMember(dest => dest.AmountOther, opt =>
				{
					opt.MapFrom(src => src.AmountOther);
				})
				.ForMember(dest => dest.AmountSettlement, opt => { opt.Ignore(); })
				.ForMember(dest => dest.AmountSettlementCurrencyCode, opt => { opt.Ignore(); })
				.ForMember(dest => dest.ContractPartnerNumber, opt => { opt.Ignore(); })
				.ForMember(dest => dest.SalesSlipIdentifier, opt => { opt.Ignore(); })
				.ForMember(dest => dest.SettlementIdentifier, opt => { opt.Ignore(); })
				.ForMember(dest => dest.TransactionAcceptanceCode, opt =>
				{
					// Every financial record mapped here gets the fixed acceptance code 300,
					// whatever its contents.
					opt.MapFrom(src => 300);
				})
				.ForMember(dest => dest.TransactionAmount, opt =>
				{
					opt.MapFrom(src => src.TransactionAmount);
				})
				.ForMember(dest => dest.TransactionCurrencyCode, opt =>
				{
					opt.MapFrom(src => src.TransactionAmount);
				})
				.ForMember(dest => dest.TransactionDate, opt =>
				{
					opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime));
				})
				.ForMember(dest => dest.TransactionOrigin, opt => opt.Ignore())
				.ForMember(dest => dest.TransactionTime, opt =>
				{
					opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime));
				});

			// In this direction the parent container is read, so it must already be set on the
			// source.
			mapperCfg.CreateMap<_0600.Container.BatchDataReconciliationDetail, DataDictionary.Unversioned.Container.BatchDataReconciliationDetail>()
				.ForMember(dest => dest.AmountFee, opt =>
				{
					opt.MapFrom(src =>
						Ep2ContainerAmountConverter.Convert(src.ParentContainer, src.AmountFee, src.AmountFeeCurrencyCode, null));
				})
				.ForMember(dest => dest.AmountOther, opt =>
				{
					// AmountOther is paired with TransactionCurrencyCode, so it is read in the
					// transaction's currency.
					opt.MapFrom(src =>
						Ep2ContainerAmountConverter.Convert(src.ParentContainer, src.AmountOther, src.TransactionCurrencyCode, null));
				})
				.ForMember(dest => dest.AmountSettlement, opt =>
				{
					opt.MapFrom(src =>
						Ep2ContainerAmountConverter.Convert(src.ParentContainer, src.AmountSettlement, src.AmountSettlementCurrencyCode, null));
				})
				.ForMember(dest => dest.CustomerData, opt => { opt.Ignore(); })
				.ForMember(dest => dest.SalesSlipId, opt => { opt.MapFrom(src => src.SalesSlipIdentifier); })
				.ForMember(dest => dest.SettlementId, opt => { opt.MapFrom(src => src.SettlementIdentifier); })
				.ForMember(dest => dest.TransactionAmount, opt =>
				{
					opt.MapFrom(src =>
						Ep2ContainerAmountConverter.Convert(src.ParentContainer, src.TransactionAmount, src.TransactionCurrencyCode, null));
				})
				.ForMember(dest => dest.TransactionDateTime, opt =>
				{
					// This rebuilds one timestamp from the two separate fields, reversing the
					// split done by the forward maps.
					opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime));
				});
		}
	}
}
