/*
 * Registers AutoMapper maps between the unversioned container models and the 0610 versioned
 * BatchDataReconciliationDetail, in both directions. Two forward maps fill the versioned detail,
 * one from an unversioned reconciliation detail and one from an unversioned financial record. One
 * reverse map rebuilds the unversioned detail. Forward, a single source DateTime is split into
 * separate date and time fields through the shared Ep2DateTimeConverter. Reverse, those two fields
 * are joined back together, and each amount is rebuilt from its value, a currency code and the
 * parent container.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    /// Holds no state and exposes a single static registration method, so the maps exist only in
    /// the configuration object passed to it.
    /// </summary>
    public class BatchDataReconciliationDetailMapping
    {
        /// <summary>
        /// Must run on the configuration before a mapper is built from it. The converter instance
        /// is captured inside the lambdas and is only called later, during each mapping. For each
        /// amount, the value and its currency code are both mapped from the same source amount
        /// member. Members marked Ignore keep their defaults. ParentContainer is ignored forward,
        /// but the reverse map reads it for every amount conversion. The reverse map has no
        /// separate currency for AmountOther, so it uses TransactionCurrencyCode. The financial map
        /// writes the constant 300 into TransactionAcceptanceCode for every record.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // BatchDataReconciliationDetail
            mapperCfg.CreateMap<Unversioned.Container.BatchDataReconciliationDetail, Versioned._0610.Container.BatchDataReconciliationDetail>()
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

            // BatchDataFinancial
            mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, Versioned._0610.Container.BatchDataReconciliationDetail>()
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

            //---------------------------------------------------
            // Versioned=> Unversioned
            //---------------------------------------------------
            // Versioned 0610 => Unversioned
            mapperCfg.CreateMap<Versioned._0610.Container.BatchDataReconciliationDetail, Unversioned.Container.BatchDataReconciliationDetail>()
                .ForMember(dest => dest.AmountFee, opt => opt.MapFrom(src =>
                        Ep2ContainerAmountConverter.Convert(src.ParentContainer, src.AmountFee, src.AmountFeeCurrencyCode, default(Nullable<Int16>))))
                .ForMember(dest => dest.AmountOther, opt => opt.MapFrom(src =>
                        Ep2ContainerAmountConverter.Convert(src.ParentContainer, src.AmountOther, src.TransactionCurrencyCode, default(Nullable<Int16>))))
                .ForMember(dest => dest.AmountSettlement, opt => opt.MapFrom(src =>
                        Ep2ContainerAmountConverter.Convert(src.ParentContainer, src.AmountSettlement, src.AmountSettlementCurrencyCode, default(Nullable<Int16>))))
                .ForMember(dest => dest.CustomerData, opt => opt.Ignore())
                .ForMember(dest => dest.SalesSlipId, opt => opt.MapFrom(src => src.SalesSlipIdentifier))
                .ForMember(dest => dest.SettlementId, opt => opt.MapFrom(src => src.SettlementIdentifier))
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src =>
                        Ep2ContainerAmountConverter.Convert(src.ParentContainer, src.TransactionAmount, src.TransactionCurrencyCode, default(Nullable<Int16>))))
                .ForMember(dest => dest.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)));
        }
    }
}
