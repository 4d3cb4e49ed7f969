/*
 * Registers three AutoMapper maps for the versioned 0700 batch reconciliation detail. Two maps
 * turn the unversioned reconciliation detail and the unversioned financial batch record into the
 * versioned detail. The third map turns the versioned detail back into the unversioned one. The
 * maps take effect only once a mapper configuration is built from the expression they are added
 * to.
 */
using System;

using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

using AutoMapper;
using AutoMapper.Configuration;
using Replacements = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

    public class BatchDataReconciliationDetailMapping
    {
        /// <summary>
        /// Adds the maps to mapperCfg. The date-time converter passed in is captured by the
        /// lambdas, so each mapping call uses it to split or join the date and the time.
        /// </summary>
        public static void CreateMap (MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Members not listed here, such as AcquirerPaymentDate or TransactionOrigin, are
            // matched by name. ParentContainer is ignored, so the destination keeps whatever value
            // it already had.
            mapperCfg.CreateMap<Container.BatchDataReconciliationDetail, BatchDataReconciliationDetail>()
                .ForMember (dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember (dest => dest.AmountFee, opt => opt.MapFrom (src => src.AmountFee))
                .ForMember (dest => dest.AmountFeeCurrencyCode, opt => opt.MapFrom (src => src.AmountFee))
                .ForMember (dest => dest.AmountOther, opt => opt.MapFrom (src => src.AmountOther))
                .ForMember (dest => dest.AmountSettlement, opt => opt.MapFrom (src => src.AmountSettlement))
                .ForMember (dest => dest.AmountSettlementCurrencyCode, opt => opt.MapFrom (src => src.AmountSettlement))
                .ForMember (dest => dest.SalesSlipIdentifier, opt => opt.MapFrom (src => src.SalesSlipId))
                .ForMember (dest => dest.SettlementIdentifier, opt => opt.MapFrom (src => src.SettlementId))
                .ForMember (dest => dest.TransactionAmount, opt => opt.MapFrom (src => src.TransactionAmount))
                .ForMember (dest => dest.TransactionCurrencyCode, opt => opt.MapFrom (src => src.TransactionAmount))
                .ForMember (dest => dest.TransactionDate, opt => opt.MapFrom (src => ep2DateTimeConverter.ConvertToEp2Date (src.TransactionDateTime)))
                .ForMember (dest => dest.TransactionTime, opt => opt.MapFrom (src => ep2DateTimeConverter.ConvertToEp2Time (src.TransactionDateTime)));

            // A financial record has no fee, settlement, slip or partner data, so those members
            // are ignored rather than matched by name. Other unlisted members still map by name.
            mapperCfg.CreateMap<Container.BatchDataFinancial, BatchDataReconciliationDetail>()
                .ForMember (dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember (dest => dest.AcquirerPaymentDate, opt => opt.Ignore())
                .ForMember (dest => dest.AmountFee, opt => opt.Ignore())
                .ForMember (dest => dest.AmountFeeCurrencyCode, opt => opt.Ignore())
                .ForMember (dest => dest.AmountSettlement, opt => opt.Ignore())
                .ForMember (dest => dest.AmountSettlementCurrencyCode, opt => opt.Ignore())
                .ForMember (dest => dest.ContractPartnerNumber, opt => opt.Ignore())
                .ForMember (dest => dest.SalesSlipIdentifier, opt => opt.Ignore())
                .ForMember (dest => dest.SettlementIdentifier, opt => opt.Ignore())
                .ForMember (dest => dest.TransactionAcceptanceCode, opt => opt.MapFrom (src => 300))
                .ForMember (dest => dest.TransactionAmount, opt => opt.MapFrom (src => src.TransactionAmount))
                .ForMember (dest => dest.TransactionCurrencyCode, opt => opt.MapFrom (src => src.TransactionAmount))
                .ForMember (dest => dest.TransactionDate, opt => opt.MapFrom (src => ep2DateTimeConverter.ConvertToEp2Date (src.TransactionDateTime)))
                .ForMember (dest => dest.TransactionOrigin, opt => opt.Ignore())
                .ForMember (dest => dest.TransactionTime, opt => opt.MapFrom (src => ep2DateTimeConverter.ConvertToEp2Time (src.TransactionDateTime)));

            // This is the reverse direction. Each amount is rebuilt by pairing a value with its
            // currency code through Ep2ContainerAmountConverter. The separate date and time are
            // joined back into one timestamp. CustomerData is not filled.
            mapperCfg.CreateMap<BatchDataReconciliationDetail, Container.BatchDataReconciliationDetail>()
                .ForMember (dest => dest.AmountFee, opt => opt.MapFrom (src => Ep2ContainerAmountConverter.Convert (src, src.AmountFee, src.AmountFeeCurrencyCode, null)))
                .ForMember (dest => dest.AmountOther, opt => opt.MapFrom (src => Ep2ContainerAmountConverter.Convert (src, src.AmountOther, (short?)src.TransactionCurrencyCode, null)))
                .ForMember (dest => dest.AmountSettlement, opt => opt.MapFrom (src => Ep2ContainerAmountConverter.Convert (src, src.AmountSettlement, src.AmountSettlementCurrencyCode, null)))
                .ForMember (dest => dest.CustomerData, opt => opt.Ignore())
                .ForMember (dest => dest.SalesSlipId, opt => opt.MapFrom (src => src.SalesSlipIdentifier))
                .ForMember (dest => dest.SettlementId, opt => opt.MapFrom (src => src.SettlementIdentifier))
                .ForMember (dest => dest.TransactionAmount, opt => opt.MapFrom (src => Ep2ContainerAmountConverter.Convert (src, (long?)src.TransactionAmount, (short?)src.TransactionCurrencyCode, null)))
                .ForMember (dest => dest.TransactionDateTime, opt => opt.MapFrom (src => (DateTimeOffset?)ep2DateTimeConverter.Convert (src.TransactionDate, src.TransactionTime)));

        }
    }
}
