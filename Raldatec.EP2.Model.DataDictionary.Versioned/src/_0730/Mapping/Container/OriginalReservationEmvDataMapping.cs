/*
 * Registers AutoMapper maps in both directions between the versioned OriginalReservationEmvData
 * container and its unversioned counterpart, with date and time handled by the supplied converter.
 * Toward the unversioned model, the separate amount and currency code become one amount value, and
 * the separate date and time become one date-time. The reverse map splits them apart again, and
 * other members are matched by name.
 */
using System;
using System.Text;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class OriginalReservationEmvDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg,
                                     Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // A missing AmountAuthorised gives null without calling the amount converter, and the
            // converter is passed a null short as its last argument.
            mapperCfg.CreateMap<OriginalReservationEmvData, Unversioned.Container.OriginalReservationEmvData>()
                .ForMember(x => x.AmountAuthorised, opt => opt.MapFrom(y => y.AmountAuthorised.HasValue ? Ep2ContainerAmountConverter.Convert(y, y.AmountAuthorised, y.TransactionCurrencyCode, default(short?)) : null))
                .ForMember(x => x.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)));

            // The currency code comes from the unversioned amount, and Ep2Extensions and
            // ParentContainer are left unset rather than matched by name.
            mapperCfg.CreateMap<Unversioned.Container.OriginalReservationEmvData, OriginalReservationEmvData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.TransactionCurrencyCode, opt => opt.MapFrom(y => y.AmountAuthorised.CurrencyCode))
                .ForMember(x => x.TransactionDate, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Date(y.TransactionDateTime)))
                .ForMember(x => x.TransactionTime, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Time(y.TransactionDateTime)));
        }
    }
}
