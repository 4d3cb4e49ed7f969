using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using BatchDataReconciliationDetail = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container.BatchDataReconciliationDetail;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    /// <summary>
    /// Registers the AutoMapper maps between the version-independent and the 0510 reconciliation
    /// detail, in both directions. It also registers a one-way map from financial batch data.
    /// </summary>
    public class BatchDataReconciliationDetailMapping
    {
        /// <summary>
        /// Must run before the configuration is sealed. The same date-time converter is used for
        /// splitting and joining, so date and time strings round-trip in one format.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Unversioned to versioned direction: each combined amount feeds two destination
            // members, the value and its currency code. Both map from the same source amount and
            // rely on converters that pick the matching part. Removing either line leaves that
            // half unset. The single timestamp is split into separate date and time strings.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataReconciliationDetail, BatchDataReconciliationDetail>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.AmountFee, opt => opt.MapFrom(src => src.AmountFee))
                .ForMember(dest => dest.AmountFeeCurrencyCode, opt => opt.MapFrom(src => src.AmountFee))
                .ForMember(dest => dest.AmountSettlement, opt => opt.MapFrom(src => src.AmountSettlement))
                .ForMember(dest => dest.AmountSettlementCurrencyCode, opt => opt.MapFrom(src => src.AmountSettlement))
                .ForMember(dest => dest.SalesSlipIdentifier, opt => opt.MapFrom(src => src.SalesSlipId))
                .ForMember(dest => dest.SettlementIdentifier, opt => opt.MapFrom(src => src.SettlementId))
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));

            // A financial record can also be written as a reconciliation detail. The acceptance
            // code is always fixed at 300, because the source has no such field. Settlement, fee,
            // contract-partner, origin and payment-date fields are ignored, so the output carries
            // only the transaction amount, currency and timestamp.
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
                .ForMember(dest => dest.TransactionAcceptanceCode, opt => opt.MapFrom(src => (int) 300))
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionCurrencyCode, opt => opt.MapFrom(src => src.TransactionAmount))
                .ForMember(dest => dest.TransactionDate, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)))
                .ForMember(dest => dest.TransactionOrigin, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionTime, opt => opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)));


            // Versioned to unversioned direction: each amount is rebuilt from its value field and
            // its currency-code field, with no third value (default short?). AmountOther, the
            // original sequence counter and the card and merchant fields have no counterpart in
            // this version, so they are ignored. They stay unset on the result.
            mapperCfg.CreateMap<BatchDataReconciliationDetail, Unversioned.Container.BatchDataReconciliationDetail>()
                .ForMember(dest => dest.AmountFee, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountFee, src.AmountFeeCurrencyCode, default(short?))))
                .ForMember(dest => dest.AmountOther, opt => opt.Ignore())
                .ForMember(dest => dest.AmountSettlement, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountSettlement, src.AmountSettlementCurrencyCode, default(short?))))
                .ForMember(dest => dest.OriginalTransactionSequenceCounter, opt => opt.Ignore())
                .ForMember(dest => dest.Aid, opt => opt.Ignore())
                .ForMember(dest => dest.AuthorisationCode, opt => opt.Ignore())
                .ForMember(dest => dest.CustomerData, opt => opt.Ignore())
                .ForMember(dest => dest.MerchantId, opt => opt.Ignore())
                .ForMember(dest => dest.PosEntryMode, opt => opt.Ignore())
                .ForMember(dest => dest.ProductRecords, opt => opt.Ignore())
                .ForMember(dest => dest.TransactionReferenceNumber, opt => opt.Ignore())
                .ForMember(dest => dest.SalesSlipId, opt => opt.MapFrom(src => src.SalesSlipIdentifier))
                .ForMember(dest => dest.SettlementId, opt => opt.MapFrom(src => src.SettlementIdentifier))
                .ForMember(dest => dest.TransactionAmount, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.TransactionAmount, src.TransactionCurrencyCode, default(short?))))
                .ForMember(dest => dest.TransactionDateTime, opt => opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)));
        }
    }
}
