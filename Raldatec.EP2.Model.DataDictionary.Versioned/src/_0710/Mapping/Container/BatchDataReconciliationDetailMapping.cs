/*
 * Registers AutoMapper maps that turn the unversioned batch reconciliation detail, and the
 * unversioned financial batch record, into the 0710 versioned reconciliation detail, plus the
 * reverse map from the versioned detail back to the unversioned one. In the forward direction,
 * each amount feeds both its amount member and its currency code member. Each date-time is split
 * into separate date and time members, and the reverse map joins them again.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    /// <summary>
    /// Has no state; its only member is a static registration method called while the mapper
    /// configuration is being built.
    /// </summary>
    public class BatchDataReconciliationDetailMapping
    {
        /// <summary>
        /// ep2DateTimeConverter is captured by the MapFrom lambdas, so it is invoked on every
        /// mapping call, not once here. The same instance must therefore stay usable for as long as
        /// the built mapper does. Destination members not named below fall back to AutoMapper's
        /// same-name matching.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Unversioned => Versioned

            mapperCfg.CreateMap<Unversioned.Container.BatchDataReconciliationDetail, Versioned._0710.Container.BatchDataReconciliationDetail>()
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
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
                ;

            // A financial record has no fee, settlement, sales slip, partner or origin data, so
            // those members are ignored and keep their defaults. TransactionAcceptanceCode is
            // always set to the constant 300 rather than read from the source. Any destination
            // member not listed here, such as AmountOther, is filled only if the source has a
            // member AutoMapper can match by name. Like the first map, this one leaves
            // ParentContainer unset, so the caller must attach the result to a container itself.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, Versioned._0710.Container.BatchDataReconciliationDetail>()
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
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)))
                ;

            // Versioned => Unversioned

            mapperCfg.CreateMap<Versioned._0710.Container.BatchDataReconciliationDetail, Unversioned.Container.BatchDataReconciliationDetail>()
               .ForMember(dest => dest.AmountFee, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountFee, src.AmountFeeCurrencyCode, null)))
               .ForMember(dest => dest.AmountOther, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountOther, src.TransactionCurrencyCode, null)))
               .ForMember(dest => dest.AmountSettlement, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountSettlement, src.AmountSettlementCurrencyCode, null)))
               .ForMember(dest => dest.SalesSlipId, opt => opt.MapFrom(src => src.SalesSlipIdentifier))
               .ForMember(dest => dest.SettlementId, opt => opt.MapFrom(src => src.SettlementIdentifier))
               .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.TransactionAmount, src.TransactionCurrencyCode, null)))
               .ForMember(dest => dest.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)))
               ;
        }
    }
}
