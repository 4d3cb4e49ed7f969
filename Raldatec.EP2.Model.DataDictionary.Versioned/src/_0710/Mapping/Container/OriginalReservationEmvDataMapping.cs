/*
 * Registers two-way AutoMapper maps between the versioned and unversioned original reservation EMV
 * data containers, joining separate amount, currency, date and time fields into one Amount and one
 * date-time, and splitting them back.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using uc = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class OriginalReservationEmvDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            mapperCfg.CreateMap<OriginalReservationEmvData, uc.OriginalReservationEmvData>()
                .ForMember(x => x.AmountAuthorised, opt => opt.MapFrom(y => y.AmountAuthorised.HasValue ? Ep2ContainerAmountConverter.Convert(y, y.AmountAuthorised, y.TransactionCurrencyCode, null) : (Amount)null))
                .ForMember(x => x.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)));

            mapperCfg.CreateMap<uc.OriginalReservationEmvData, OriginalReservationEmvData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.TransactionCurrencyCode, opt => opt.MapFrom(y => y.AmountAuthorised.CurrencyCode))
                .ForMember(x => x.TransactionDate, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Date(y.TransactionDateTime)))
                .ForMember(x => x.TransactionTime, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Time(y.TransactionDateTime)));
        }
    }
}
