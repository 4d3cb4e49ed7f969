/*
 * Registers OriginalReservationEmvData maps between version 0600 and the unversioned model and
 * reshapes two fields along the way. The 0600 amount and currency code become one amount value,
 * and the separate date and time become one TransactionDateTime, using the caller's converter.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;

    public static class OriginalReservationEmvDataMapping
    {
        public static void CreateMap(
            AutoMapper.Configuration.MapperConfigurationExpression mapperCfg,
            Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // A missing AmountAuthorised maps to null. Otherwise Ep2ContainerAmountConverter
            // combines the amount with TransactionCurrencyCode, and null is passed as its last
            // argument.
            mapperCfg.CreateMap<Container.OriginalReservationEmvData, Unversioned.Container.OriginalReservationEmvData>()
                .ForMember(x => x.AmountAuthorised, opt => opt.MapFrom(y => y.AmountAuthorised.HasValue
                    ? Ep2ContainerAmountConverter.Convert(y, y.AmountAuthorised, y.TransactionCurrencyCode, null)
                    : null))
                .ForMember(x => x.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)));

            // In the reverse map, TransactionCurrencyCode is read back from the amount's
            // CurrencyCode, and TransactionDateTime is split again into the 0600 date and time
            // fields.
            mapperCfg
                .CreateMap<Unversioned.Container.OriginalReservationEmvData, Container.OriginalReservationEmvData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.TransactionCurrencyCode, opt => opt.MapFrom(y => y.AmountAuthorised.CurrencyCode))
                .ForMember(x => x.TransactionDate, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Date(y.TransactionDateTime)))
                .ForMember(x => x.TransactionTime, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Time(y.TransactionDateTime)))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
