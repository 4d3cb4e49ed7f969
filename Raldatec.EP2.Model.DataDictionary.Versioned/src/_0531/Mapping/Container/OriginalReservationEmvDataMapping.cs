/*
 * Maps the 0531 OriginalReservationEmvData container to and from its unversioned form, where the
 * separate amount, currency, date and time fields become an amount object and one date-time. The
 * date-time converter passed in is captured by the mapping expressions and used each time a map
 * runs.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class OriginalReservationEmvDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // With no AmountAuthorised the unversioned amount stays null; otherwise
            // Ep2ContainerAmountConverter builds it from the amount and TransactionCurrencyCode.
            // The converter joins TransactionDate and TransactionTime into one value.
            mapperCfg.CreateMap<OriginalReservationEmvData, Unversioned.Container.OriginalReservationEmvData>()
                .ForMember(x => x.AmountAuthorised, opt => opt.MapFrom(y => y.AmountAuthorised.HasValue ? Ep2ContainerAmountConverter
                    .Convert(y, y.AmountAuthorised, y.TransactionCurrencyCode, null) : null))
                .ForMember(x => x.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)));

            // The reverse map splits the values again: the currency code comes from the amount
            // object, and the date-time is turned back into separate date and time fields. An
            // expression-based MapFrom yields null instead of throwing when AmountAuthorised is
            // null.
            mapperCfg.CreateMap<Unversioned.Container.OriginalReservationEmvData, OriginalReservationEmvData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.TransactionCurrencyCode, opt => opt.MapFrom(y => y.AmountAuthorised.CurrencyCode))
                .ForMember(x => x.TransactionDate, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Date(y.TransactionDateTime)))
                .ForMember(x => x.TransactionTime, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Time(y.TransactionDateTime)));
        }
    }
}
