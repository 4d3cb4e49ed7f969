/*
 * Registers AutoMapper maps in both directions between the 0720 and unversioned
 * OriginalReservationEmvData containers. Toward the unversioned form, the authorised amount is
 * joined with the transaction currency code, and the separate date and time fields merge into one
 * date-time. On the way back, both are split apart again with the same converters.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class OriginalReservationEmvDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            mapperCfg.CreateMap<_0720.Container.OriginalReservationEmvData, Unversioned.Container.OriginalReservationEmvData>()
              .ForMember(x => x.AmountAuthorised, opt => opt.MapFrom(y => y.AmountAuthorised != null ?  Ep2ContainerAmountConverter.Convert(y, y.AmountAuthorised, y.TransactionCurrencyCode, null) : null))
              .ForMember(x => x.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)));
            
            mapperCfg.CreateMap<Unversioned.Container.OriginalReservationEmvData, _0720.Container.OriginalReservationEmvData>()
              .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
              .ForMember(x => x.ParentContainer, opt => opt.Ignore())
              .ForMember(x => x.TransactionCurrencyCode, opt => opt.MapFrom(y => y.AmountAuthorised.CurrencyCode))
              .ForMember(x => x.TransactionDate, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Date(y.TransactionDateTime)))
              .ForMember(x => x.TransactionTime, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Time(y.TransactionDateTime)));
        }
    }
}
