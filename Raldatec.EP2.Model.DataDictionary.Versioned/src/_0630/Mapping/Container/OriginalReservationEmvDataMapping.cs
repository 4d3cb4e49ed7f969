/*
 * Maps the OriginalReservationEmvData container between its versioned and unversioned forms. The
 * versioned form keeps amount and currency, and date and time, as separate members. The
 * unversioned form holds one Amount and one date-time. The injected date-time converter does both
 * the merge and the split.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    using Unversioned = DataDictionary.Unversioned;
    using Unversioned_Container = DataDictionary.Unversioned.Container;

    public static class OriginalReservationEmvDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // The converter is called only when AmountAuthorised has a value, and is passed the
            // currency code with it. A missing amount becomes a null Amount. TransactionDate and
            // TransactionTime are joined into TransactionDateTime.
            mapperCfg.CreateMap<Container.OriginalReservationEmvData, Unversioned_Container.OriginalReservationEmvData>()
               .ForMember(x => x.AmountAuthorised, opt => opt.MapFrom(y => y.AmountAuthorised.HasValue ? Ep2ContainerAmountConverter.Convert(y, y.AmountAuthorised, y.TransactionCurrencyCode, null) : (Unversioned.Amount)null))
               .ForMember(x => x.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)));

            // The reverse map takes the currency code from the Amount and splits
            // TransactionDateTime into separate date and time members.
            mapperCfg.CreateMap<Unversioned_Container.OriginalReservationEmvData, Container.OriginalReservationEmvData>()
               .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
               .ForMember(x => x.ParentContainer, opt => opt.Ignore())
               .ForMember(x => x.TransactionCurrencyCode, opt => opt.MapFrom(y => y.AmountAuthorised.CurrencyCode))
               .ForMember(x => x.TransactionDate, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Date(y.TransactionDateTime)))
               .ForMember(x => x.TransactionTime, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Time(y.TransactionDateTime)));
        }
    }
}
