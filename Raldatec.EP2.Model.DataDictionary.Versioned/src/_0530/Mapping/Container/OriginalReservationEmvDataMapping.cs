/*
 * Registers two-way AutoMapper maps between the 0530 versioned OriginalReservationEmvData
 * container and the unversioned one, so it must be called on the configuration before a mapper is
 * built from it. Members not named here are mapped by matching names. The forward map combines
 * separate amount, currency, date and time fields, and the reverse map splits them again.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    public static class OriginalReservationEmvDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg,
                                     Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // AmountAuthorised becomes null when the source has no amount, so the converter never
            // sees an absent amount with a currency code.
            mapperCfg.CreateMap<Versioned._0530.Container.OriginalReservationEmvData, OriginalReservationEmvData>()
                     .ForMember(x => x.AmountAuthorised,
                                o => o.MapFrom(y => y.AmountAuthorised.HasValue
                                    ? Ep2ContainerAmountConverter.Convert(y, y.AmountAuthorised,
                                                                          y.TransactionCurrencyCode, default(short?))
                                    : null))
                     .ForMember(x => x.TransactionDateTime,
                                opt =>
                                {
                                    opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate,
                                                                                  y.TransactionTime));
                                });

            // Ignored members are not written by this map, so Ep2Extensions and ParentContainer
            // keep whatever the destination already held.
            mapperCfg.CreateMap<OriginalReservationEmvData, Versioned._0530.Container.OriginalReservationEmvData>()
                     .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                     .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                     .ForMember(x => x.TransactionCurrencyCode, opt => { opt.MapFrom(y => y.AmountAuthorised.CurrencyCode); })
                     .ForMember(x => x.TransactionDate,
                                opt =>
                                {
                                    // Both the date and the time come from the single
                                    // TransactionDateTime, which reverses the forward merge.
                                    opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Date(y.TransactionDateTime));
                                })
                     .ForMember(x => x.TransactionTime,
                                opt =>
                                {
                                    opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Time(y.TransactionDateTime));
                                });
        }
    }
}
