/*
 * Registers the AutoMapper maps for the 0531 batch reconciliation detail container. Two maps fill
 * the versioned container, one from the unversioned detail and one from a BatchDataFinancial
 * record, and a third turns the container back into the unversioned detail. CreateMap must run on
 * the configuration before the mapper is built. The Ep2DateTimeConverter is captured by the
 * MapFrom lambdas, so it is called each time a map runs, not at registration. Going out, one
 * date-time is split into separate date and time fields; coming back, those two fields are joined
 * again.
 */
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public class BatchDataReconciliationDetailMapping
    {
        /// <summary>
        /// The same ep2DateTimeConverter instance serves all three maps, so it must stay usable for
        /// as long as the built mapper is in use.
        /// </summary>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Each amount feeds two destination members, the value and its currency code, from the
            // same source amount object. What lands in each member therefore depends on how that
            // object is converted to the member's type. AmountOther gets no currency code member
            // here. ParentContainer is ignored because the mapper has no source for it.
            mapperCfg.CreateMap<Unversioned.Container.BatchDataReconciliationDetail, Versioned._0531.Container.BatchDataReconciliationDetail>()
                .ForMember(dest => dest.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dest => dest.AmountFee, opt => { opt.MapFrom(src => src.AmountFee); })
                .ForMember(dest => dest.AmountFeeCurrencyCode, opt => { opt.MapFrom(src => src.AmountFee); })
                .ForMember(dest => dest.AmountOther, opt => { opt.MapFrom(src => src.AmountOther); })
                .ForMember(dest => dest.AmountSettlement, opt => { opt.MapFrom(src => src.AmountSettlement); })
                .ForMember(dest => dest.AmountSettlementCurrencyCode, opt => { opt.MapFrom(src => src.AmountSettlement); })
                .ForMember(dest => dest.SalesSlipIdentifier, opt => { opt.MapFrom(src => src.SalesSlipId); })
                .ForMember(dest => dest.SettlementIdentifier, opt => { opt.MapFrom(src => src.SettlementId); })
                .ForMember(dest => dest.TransactionAmount, opt => { opt.MapFrom(src => src.TransactionAmount); })
                .ForMember(dest => dest.TransactionCurrencyCode, opt => { opt.MapFrom(src => src.TransactionAmount); })
                .ForMember(dest => dest.TransactionDate, opt => { opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)); })
                .ForMember(dest => dest.TransactionTime, opt => { opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)); })

            ;
            // A financial record carries no fee, settlement, sales slip, settlement identifier,
            // partner or origin data, so those members are ignored and left at their defaults.
            // TransactionAcceptanceCode is set to the fixed value 300 for every record, whatever
            // the source holds.
            mapperCfg.CreateMap<BatchDataFinancial, Versioned._0531.Container.BatchDataReconciliationDetail>()
                .ForMember(dest => dest.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dest => dest.AcquirerPaymentDate, opt => { opt.Ignore(); })
                .ForMember(dest => dest.AmountFee, opt => { opt.Ignore(); })
                .ForMember(dest => dest.AmountFeeCurrencyCode, opt => { opt.Ignore(); })
                .ForMember(dest => dest.AmountSettlement, opt => { opt.Ignore(); })
                .ForMember(dest => dest.AmountSettlementCurrencyCode, opt => { opt.Ignore(); })
                .ForMember(dest => dest.ContractPartnerNumber, opt => { opt.Ignore(); })
                .ForMember(dest => dest.SalesSlipIdentifier, opt => { opt.Ignore(); })
                .ForMember(dest => dest.SettlementIdentifier, opt => { opt.Ignore(); })
                .ForMember(dest => dest.TransactionAcceptanceCode, opt => { opt.MapFrom(src => 300); })
                .ForMember(dest => dest.TransactionAmount, opt => { opt.MapFrom(src => src.TransactionAmount); })
                .ForMember(dest => dest.TransactionCurrencyCode, opt => { opt.MapFrom(src => src.TransactionAmount); })
                .ForMember(dest => dest.TransactionDate, opt => { opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime)); })
                .ForMember(dest => dest.TransactionOrigin, opt => { opt.Ignore(); })
                .ForMember(dest => dest.TransactionTime, opt => { opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime)); })

            ;
            // This reverses the first map. Each amount is rebuilt from its value and code pair,
            // and the date and time are merged into one TransactionDateTime. CustomerData and
            // OriginalTransactionSequenceCounter have no counterpart in the container, so they are
            // ignored.
            mapperCfg.CreateMap<Versioned._0531.Container.BatchDataReconciliationDetail, Unversioned.Container.BatchDataReconciliationDetail>()
                .ForMember(dest => dest.AmountFee, opt =>
                {
                    // The converter receives the whole container together with the amount and its
                    // code, and null as the last argument.
                    opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountFee, src.AmountFeeCurrencyCode, null));
                })
                .ForMember(dest => dest.AmountOther, opt =>
                {
                    // The container has no currency code of its own for AmountOther, so the
                    // transaction currency code is borrowed to rebuild it.
                    opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountOther, src.TransactionCurrencyCode, null));
                })
                .ForMember(dest => dest.AmountSettlement, opt =>
                {
                    opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.AmountSettlement, src.AmountSettlementCurrencyCode, null));
                })
                .ForMember(dest => dest.CustomerData, opt => { opt.Ignore(); })
                .ForMember(dest => dest.OriginalTransactionSequenceCounter, opt => { opt.Ignore(); })
                .ForMember(dest => dest.SalesSlipId, opt => { opt.MapFrom(src => src.SalesSlipIdentifier); })
                .ForMember(dest => dest.SettlementId, opt => { opt.MapFrom(src => src.SettlementIdentifier); })
                .ForMember(dest => dest.TransactionAmount, opt =>
                {
                    // TransactionAmount is paired with TransactionCurrencyCode, matching the
                    // forward maps that fill both members from the same TransactionAmount.
                    opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.TransactionAmount, src.TransactionCurrencyCode, null));
                })
                .ForMember(dest => dest.TransactionDateTime, opt => { opt.MapFrom(src => ep2DateTimeConverter.Convert(src.TransactionDate, src.TransactionTime)); })


            ;
        }
    }
}
