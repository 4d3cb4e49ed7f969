/*
 * Converts OriginalReservationEmvData between the 0620 and unversioned shapes. The 0620 side holds
 * an amount with a separate currency code and a separate date and time, while the unversioned side
 * holds a combined amount and a single timestamp. The caller's Ep2DateTimeConverter is captured by
 * the lambdas, so it is used every time these maps run.
 */
using System;
using System.Text;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class OriginalReservationEmvDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            mapperCfg.CreateMap<Versioned._0620.Container.OriginalReservationEmvData, Unversioned.Container.OriginalReservationEmvData>()
                .ForMember(x => x.AmountAuthorised, opt => opt.MapFrom(y => 
                    y.AmountAuthorised != null ? 
                        Ep2ContainerAmountConverter.Convert(y, y.AmountAuthorised, y.TransactionCurrencyCode, null) 
                        : 
                        null
                ))
                .ForMember(x => x.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)))
                ;

            mapperCfg.CreateMap<Unversioned.Container.OriginalReservationEmvData, Versioned._0620.Container.OriginalReservationEmvData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.TransactionCurrencyCode, opt => opt.MapFrom(y => y.AmountAuthorised.CurrencyCode))
                .ForMember(x => x.TransactionDate, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Date(y.TransactionDateTime)))
                .ForMember(x => x.TransactionTime, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Time(y.TransactionDateTime)))
                ;
        }
    }
}
