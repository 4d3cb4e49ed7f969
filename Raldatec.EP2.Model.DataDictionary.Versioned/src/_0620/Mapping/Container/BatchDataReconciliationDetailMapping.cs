/*
 * Registers three AutoMapper type maps for the 0620 batch data reconciliation detail container.
 * Two maps fill it, one from the unversioned reconciliation detail and one from the unversioned
 * financial batch record, and a third turns it back into the unversioned detail. Combined
 * date-times are split into separate date and time members on the way in and joined again on the
 * way out.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    /// <summary>
    /// Holds only the static registration method and keeps no state of its own.
    /// </summary>
    public class BatchDataReconciliationDetailMapping
    {
        /// <summary>
        /// Call this before the configuration is turned into a mapper, since AutoMapper reads maps
        /// only at that point. The converter is captured by the lambdas, so it is used each time an
        /// object is mapped, not when this method runs.
        /// </summary>
        public static void CreateMap(
            AutoMapper.Configuration.MapperConfigurationExpression mapperCfg,
            Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each currency code member reads the same source amount object as its amount, so
            // AutoMapper must be able to map that amount type to both destination member types.
            // Members not named here, such as AcquirerPaymentDate and TransactionOrigin, are left
            // to AutoMapper's matching by name.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataReconciliationDetail, Versioned._0620.Container.BatchDataReconciliationDetail>()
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
                .ForMember(
                    dest => dest.TransactionDate,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime))
                )
                .ForMember(
                    dest => dest.TransactionTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime))
                );

            // A financial record has no fee, settlement or slip data, so those members are ignored
            // rather than filled by name. TransactionAcceptanceCode is always set to the constant
            // 300. Only AmountOther, the transaction amount and its currency, and the split date
            // and time come from the source.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataFinancial, Versioned._0620.Container.BatchDataReconciliationDetail>()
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
                .ForMember(
                    dest => dest.TransactionDate,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime))
                )
                .ForMember(dest => dest.TransactionOrigin, opt => opt.Ignore())
                .ForMember(
                    dest => dest.TransactionTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime))
                );

            // Each amount is rebuilt from its value and a currency code. AmountOther has no code
            // of its own and borrows TransactionCurrencyCode, so it carries the transaction's
            // currency. CustomerData is never filled. TransactionDateTime is formed from the
            // separate date and time members.
            mapperCfg.CreateMap<Versioned._0620.Container.BatchDataReconciliationDetail, Unversioned.Container.BatchDataReconciliationDetail>()
                .ForMember(dest => dest.AmountFee, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountFee, src.AmountFeeCurrencyCode, null)))
                .ForMember(dest => dest.AmountOther, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountOther, src.TransactionCurrencyCode, null)))
                .ForMember(dest => dest.AmountSettlement, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountSettlement, src.AmountSettlementCurrencyCode, null)))
                .ForMember(dest => dest.CustomerData, opt => opt.Ignore())
                .ForMember(dest => dest.SalesSlipId, opt => opt.MapFrom(src => src.SalesSlipIdentifier))
                .ForMember(dest => dest.SettlementId, opt => opt.MapFrom(src => src.SettlementIdentifier))
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.TransactionAmount, src.TransactionCurrencyCode, null)))
                .ForMember(
                    dest => dest.TransactionDateTime,
                    opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime))
                );
        }
    }
}
