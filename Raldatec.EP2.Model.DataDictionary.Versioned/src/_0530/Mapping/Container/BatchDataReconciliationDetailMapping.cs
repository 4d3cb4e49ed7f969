/*
 * Registers three AutoMapper maps for the 0530 reconciliation detail container: unversioned detail
 * to versioned, unversioned financial batch data to versioned detail, and versioned back to
 * unversioned detail. Each unversioned amount is a single object, while the versioned container
 * stores the amount and its currency code as separate members. The forward maps therefore feed the
 * same amount source to both members, and AutoMapper resolves the currency code from that object.
 * One date-time value is split into separate date and time members through ep2DateTimeConverter,
 * and the reverse map joins them again. The converter instance is captured in the member lambdas,
 * so it is used each time a mapping runs, not only when CreateMap is called.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    /// <summary>
    /// The financial map keeps only AmountOther, TransactionAmount and the date and time. It
    /// ignores every fee, settlement, identifier, origin, partner and payment-date member, and
    /// gives every financial record the constant TransactionAcceptanceCode 300. In the reverse map,
    /// each amount is rebuilt by passing Ep2ContainerAmountConverter.Convert the whole container,
    /// the amount and a currency code. AmountOther has no currency member of its own, so it takes
    /// TransactionCurrencyCode. CustomerData and OriginalTransactionSequenceCounter are ignored, so
    /// they keep whatever value the new unversioned object starts with. ParentContainer is ignored
    /// in both forward maps, so the mapper never fills it.
    /// </summary>
    public class BatchDataReconciliationDetailMapping
    {
        /// <summary>
        /// Mappings from and to EP2XML containers.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration.</param>
        /// <param name="ep2DateTimeConverter">EP2 DateTime converter</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Mapping of unversioned container to versioned container.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataReconciliationDetail, _0530.Container.BatchDataReconciliationDetail>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.AmountFee, opt => opt.MapFrom(src => src.AmountFee))
                .ForMember(dest => dest.AmountFeeCurrencyCode, opt => opt.MapFrom(src => src.AmountFee))
                .ForMember(dest => dest.AmountOther, opt => opt.MapFrom(src => src.AmountOther))
                .ForMember(dest => dest.AmountSettlement, opt => opt.MapFrom(src => src.AmountSettlement))
                .ForMember(dest => dest.AmountSettlementCurrencyCode, opt => opt.MapFrom(src => src.AmountSettlement))
                .ForMember(dest => dest.SalesSlipIdentifier, opt => opt.MapFrom(src => src.SalesSlipId))
                .ForMember(dest => dest.SettlementIdentifier, opt => opt.MapFrom(src => src.SettlementId))
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));

            // Mapping of unversioned financial container to versioned reconciliation detail.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, _0530.Container.BatchDataReconciliationDetail>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.AcquirerPaymentDate, opt => opt.Ignore())
                .ForMember(dest => dest.AmountFee, opt => opt.Ignore())
                .ForMember(dest => dest.AmountFeeCurrencyCode, opt => opt.Ignore())
                .ForMember(dest => dest.AmountOther, opt => opt.MapFrom(src => src.AmountOther))
                .ForMember(dest => dest.AmountSettlement, opt => opt.Ignore())
                .ForMember(dest => dest.AmountSettlementCurrencyCode, opt => opt.Ignore())
                .ForMember(dest => dest.ContractPartnerNumber, opt => opt.Ignore())
                .ForMember(dest => dest.SalesSlipIdentifier, opt => opt.Ignore())
                .ForMember(dest => dest.SettlementIdentifier, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionAcceptanceCode, opt => opt.MapFrom(src => 300))
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionOrigin, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));

            // Mapping of versioned container to unversioned container.
            mapperCfg.CreateMap<_0530.Container.BatchDataReconciliationDetail, Unversioned.Container.BatchDataReconciliationDetail>()
                .ForMember(dest => dest.AmountFee, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountFee, src.AmountFeeCurrencyCode)))
                .ForMember(dest => dest.AmountOther, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountOther, src.TransactionCurrencyCode)))
                .ForMember(dest => dest.AmountSettlement, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountSettlement, src.AmountSettlementCurrencyCode)))
                .ForMember(dest => dest.CustomerData, opt => opt.Ignore())
                .ForMember(dest => dest.OriginalTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dest => dest.SalesSlipId, opt => opt.MapFrom(src => src.SalesSlipIdentifier))
                .ForMember(dest => dest.SettlementId, opt => opt.MapFrom(src => src.SettlementIdentifier))
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.TransactionAmount, src.TransactionCurrencyCode)))
                .ForMember(dest => dest.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)));
        }
    }
}
