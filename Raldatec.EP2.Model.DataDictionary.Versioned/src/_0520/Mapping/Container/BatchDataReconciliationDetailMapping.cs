// ReSharper disable ClassNeverInstantiated.Global
// ReSharper disable InconsistentNaming

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using global::Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using global::Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using global::Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

    using Ep2Amount = Unversioned.Amount;
    using UnversionedBatchDataFinancial = Unversioned.Container.BatchDataFinancial;
    using UnversionedBatchDataReconciliationDetail = Unversioned.Container.BatchDataReconciliationDetail;
    using VersionedBatchDataReconciliationDetail = Versioned._0520.Container.BatchDataReconciliationDetail;

    // ReSharper disable once UnusedMember.Global
    public class BatchDataReconciliationDetailMapping
    {
        /// <summary>
        /// Registers three AutoMapper maps on mapperCfg: the unversioned reconciliation detail and
        /// the unversioned financial batch data each to the versioned detail, and the versioned
        /// detail back to the unversioned one. Going forward, each unversioned amount feeds both a
        /// versioned amount member and its currency-code member, and ep2DateTimeConverter splits
        /// TransactionDateTime into separate date and time members. The reverse map joins date and
        /// time again and rebuilds each amount through Ep2ContainerAmountConverter.Convert with the
        /// parent container, which both forward maps leave unset. The financial map sets
        /// TransactionAcceptanceCode to 300 and ignores fee, settlement and identifier members.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // 'unversioned to versioned'
            mapperCfg.CreateMap<UnversionedBatchDataReconciliationDetail, VersionedBatchDataReconciliationDetail>()
               .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
               .ForMember(dest => dest.AmountFee, opt => opt.MapFrom(src => src.AmountFee))
               .ForMember(dest => dest.AmountFeeCurrencyCode, opt => opt.MapFrom(src => src.AmountFee))
               .ForMember(dest => dest.AmountSettlement, opt => opt.MapFrom(src => src.AmountSettlement))
               .ForMember(
                   dest => dest.AmountSettlementCurrencyCode,
                   opt => opt.MapFrom(src => src.AmountSettlement))
               .ForMember(dest => dest.SalesSlipIdentifier, opt => opt.MapFrom(src => src.SalesSlipId))
               .ForMember(dest => dest.SettlementIdentifier, opt => opt.MapFrom(src => src.SettlementId))
               .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
               .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
               .ForMember(
                   dest => dest.TransactionDate,
                   opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
               .ForMember(
                   dest => dest.TransactionTime,
                   opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));
            

            // 'unversioned to versioned'
            mapperCfg.CreateMap<UnversionedBatchDataFinancial, VersionedBatchDataReconciliationDetail>()
               .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
               .ForMember(dest => dest.AcquirerPaymentDate, opt => opt.Ignore())
               .ForMember(dest => dest.AmountFee, opt => opt.Ignore())
               .ForMember(dest => dest.AmountFeeCurrencyCode, opt => opt.Ignore())
               .ForMember(dest => dest.AmountSettlement, opt => opt.Ignore())
               .ForMember(dest => dest.AmountSettlementCurrencyCode, opt => opt.Ignore())
               .ForMember(dest => dest.ContractPartnerNumber, opt => opt.Ignore())
               .ForMember(dest => dest.SalesSlipIdentifier, opt => opt.Ignore())
               .ForMember(dest => dest.SettlementIdentifier, opt => opt.Ignore())
               .ForMember(dest => dest.TransactionAcceptanceCode, opt => opt.MapFrom(src => 300))
               .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
               .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
               .ForMember(
                   dest => dest.TransactionDate,
                   opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
               .ForMember(dest => dest.TransactionOrigin, opt => opt.Ignore())
               .ForMember(
                   dest => dest.TransactionTime,
                   opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));

            // 'versioned to unversioned'
            mapperCfg.CreateMap<VersionedBatchDataReconciliationDetail, UnversionedBatchDataReconciliationDetail>()
               .ForMember(
                   dest => dest.AmountFee,
                   opt => opt.MapFrom(
                       src => Ep2ContainerAmountConverter.Convert(
                           src.ParentContainer,
                           src.AmountFee,
                           src.AmountFeeCurrencyCode,
                           null)))
               .ForMember(dest => dest.AmountOther, opt => opt.Ignore())
               .ForMember(
                   dest => dest.AmountSettlement,
                   opt => opt.MapFrom(
                       src => Ep2ContainerAmountConverter.Convert(
                           src.ParentContainer,
                           src.AmountSettlement,
                           src.AmountSettlementCurrencyCode,
                           null)))
               .ForMember(dest => dest.OriginalTransactionSequenceCounter, opt => opt.Ignore())
               .ForMember(dest => dest.AmountOther, opt => opt.Ignore()) // Is missing
               .ForMember(dest => dest.CustomerData, opt => opt.Ignore()) // Is missing
               .ForMember(dest => dest.SalesSlipId, opt => opt.MapFrom(src => src.SalesSlipIdentifier))
               .ForMember(dest => dest.SettlementId, opt => opt.MapFrom(src => src.SettlementIdentifier))
               .ForMember(
                   dest => dest.TransactionAmount,
                   opt => opt.MapFrom(
                       src => Ep2ContainerAmountConverter.Convert(
                           src.ParentContainer,
                           src.TransactionAmount,
                           src.TransactionCurrencyCode,
                           null)))
               .ForMember(
                   dest => dest.TransactionDateTime,
                   opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)));
        }
    }
}
