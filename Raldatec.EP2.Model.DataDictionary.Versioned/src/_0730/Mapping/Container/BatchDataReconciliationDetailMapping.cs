/*
 * Registers AutoMapper maps between the 0730 versioned batch reconciliation detail container and
 * two other types: the unversioned detail and BatchDataFinancial map into the versioned form, and
 * the versioned form maps back into the unversioned detail. The versioned side keeps each amount
 * as separate value, currency code and exponent members, and the transaction moment as separate
 * date and time members. The unversioned side holds amount objects and one DateTimeOffset. The
 * lambdas capture ep2DateTimeConverter, so that instance is used whenever a mapping runs.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public class BatchDataReconciliationDetailMapping
    {
        /// <summary>
        /// Only adds maps to mapperCfg, so it takes effect only if called before a
        /// MapperConfiguration is built from that expression.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // ParentContainer is ignored, so this map never builds a parent. AmountFee and
            // AmountSettlement each feed three members from the same whole amount value. What each
            // member gets then depends on how the configuration converts the amount type to that
            // member's type. TransactionCurrencyCode is likewise taken from TransactionAmount.
            // Members not listed here, such as AcquirerPaymentDate and ContractPartnerNumber, are
            // left to AutoMapper's name matching.
            mapperCfg.CreateMap<BatchDataReconciliationDetail, Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.BatchDataReconciliationDetail>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.AmountFee, opt => opt.MapFrom(src => src.AmountFee))
                .ForMember(dest => dest.AmountFeeCurrencyCode, opt => opt.MapFrom(src => src.AmountFee))
                .ForMember(dest => dest.AmountFeeCurrencyExponent, opt => opt.MapFrom(src => src.AmountFee))

                .ForMember(dest => dest.AmountOther, opt => opt.MapFrom(src => src.AmountOther))

                .ForMember(dest => dest.AmountSettlement, opt => opt.MapFrom(src => src.AmountSettlement))
                .ForMember(dest => dest.AmountSettlementCurrencyCode, opt => opt.MapFrom(src => src.AmountSettlement))
                .ForMember(dest => dest.AmountSettlementCurrencyExponent, opt => opt.MapFrom(src => src.AmountSettlement))

                .ForMember(dest => dest.SalesSlipIdentifier, opt => opt.MapFrom(src => src.SalesSlipId))
                .ForMember(dest => dest.SettlementIdentifier, opt => opt.MapFrom(src => src.SettlementId))

                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))

                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))

                // The date and time fields must be mapped from a DateTimeOffset
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));

            // A financial record supplies only the transaction amount and date/time, so the fee,
            // settlement, slip, partner and origin members are ignored and keep their defaults.
            // TransactionAcceptanceCode is set to the fixed value 300 for every record.
            // AmountOther is not listed, so it is left to name matching.
            mapperCfg.CreateMap<BatchDataFinancial, Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.BatchDataReconciliationDetail>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.AcquirerPaymentDate, opt => opt.Ignore())
                .ForMember(dest => dest.AmountFee, opt => opt.Ignore())
                .ForMember(dest => dest.AmountFeeCurrencyCode, opt => opt.Ignore())
                .ForMember(dest => dest.AmountFeeCurrencyExponent, opt => opt.Ignore())
                .ForMember(dest => dest.AmountSettlement, opt => opt.Ignore())
                .ForMember(dest => dest.AmountSettlementCurrencyCode, opt => opt.Ignore())
                .ForMember(dest => dest.AmountSettlementCurrencyExponent, opt => opt.Ignore())
                .ForMember(dest => dest.ContractPartnerNumber, opt => opt.Ignore())
                .ForMember(dest => dest.SalesSlipIdentifier, opt => opt.Ignore())
                .ForMember(dest => dest.SettlementIdentifier, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionAcceptanceCode, opt => opt.MapFrom(src => 300))
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                // The date and time fields must be mapped from a DateTimeOffset
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionOrigin, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));

            // Each amount is rebuilt by Ep2ContainerAmountConverter.Convert from the whole
            // container plus a value, currency code and exponent. Fee and settlement pass their
            // own code and exponent, cast to short?. AmountOther and TransactionAmount both use
            // TransactionCurrencyCode and pass a null exponent. The separate date and time are
            // joined back into one value by the date-time converter.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.BatchDataReconciliationDetail, Raldatec.EP2.Model.DataDictionary.Unversioned.Container.BatchDataReconciliationDetail>()
                .ForMember(dest => dest.AmountFee, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountFee, src.AmountFeeCurrencyCode, (short?)src.AmountFeeCurrencyExponent)))
                .ForMember(dest => dest.AmountOther, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountOther, src.TransactionCurrencyCode, null)))
                .ForMember(dest => dest.AmountSettlement, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountSettlement, src.AmountSettlementCurrencyCode, (short?)src.AmountSettlementCurrencyExponent)))
                .ForMember(dest => dest.SalesSlipId, opt => opt.MapFrom(src => src.SalesSlipIdentifier))
                .ForMember(dest => dest.SettlementId, opt => opt.MapFrom(src => src.SettlementIdentifier))
                // Create the TransactionAmount and map it
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.TransactionAmount, src.TransactionCurrencyCode, null)))
                .ForMember(dest => dest.TransactionDateTime, opt => opt.MapFrom(src => (DateTimeOffset?)ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)));
        }
    }
}
