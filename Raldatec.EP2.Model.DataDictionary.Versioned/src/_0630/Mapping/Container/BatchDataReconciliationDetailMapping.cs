/*
 * Registers three AutoMapper maps for the 0630 versioned BatchDataReconciliationDetail container:
 * one from the unversioned detail, one from an unversioned BatchDataFinancial, and one back to the
 * unversioned detail. Going to the versioned form, each source amount feeds both an amount member
 * and its currency-code member, and one source timestamp is split into separate date and time
 * values. The reverse map rebuilds the amount objects and the timestamp from those pairs. The
 * supplied date-time converter is captured inside the mapping lambdas and is only called when
 * objects are actually mapped.
 */
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    /// <summary>
    /// Holds only a static registration method and keeps no state of its own.
    /// </summary>
    public class BatchDataReconciliationDetailMapping
    {
        /// <summary>
        /// Must run on the configuration expression before the mapper is built. The converter has
        /// to stay usable for as long as the resulting mapper maps objects, because the lambdas
        /// keep a reference to it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each amount and its currency code both map from the same source amount object, so
            // each destination member relies on the mapper's conversion from that object to the
            // member's type. ParentContainer is ignored, so it stays unset after mapping.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataReconciliationDetail, BatchDataReconciliationDetail>()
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

            // A financial record carries no fee, settlement, contract-partner or origin data, so
            // those members are explicitly ignored. Without these ignores, configuration
            // validation would report them as unmapped. TransactionAcceptanceCode is always set to
            // the fixed value 300.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, BatchDataReconciliationDetail>()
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
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionOrigin, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));

            // The versioned container has no separate currency for AmountOther, so it reuses
            // TransactionCurrencyCode. TransactionDateTime is rebuilt from the separate date and
            // time members. CustomerData is left unset.
            mapperCfg.CreateMap<BatchDataReconciliationDetail, Unversioned.Container.BatchDataReconciliationDetail>()
                .ForMember(dest => dest.AmountFee, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountFee, src.AmountFeeCurrencyCode, null)))
                .ForMember(dest => dest.AmountOther, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountOther, (short?)src.TransactionCurrencyCode, null)))
                .ForMember(dest => dest.AmountSettlement, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountSettlement, src.AmountSettlementCurrencyCode, null)))
                .ForMember(dest => dest.CustomerData, opt => opt.Ignore())
                .ForMember(dest => dest.SalesSlipId, opt => opt.MapFrom(src => src.SalesSlipIdentifier))
                .ForMember(dest => dest.SettlementId, opt => opt.MapFrom(src => src.SettlementIdentifier))
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, (long?)src.TransactionAmount, (short?)src.TransactionCurrencyCode, null)))
                .ForMember(dest => dest.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)));
        }
    }
}
