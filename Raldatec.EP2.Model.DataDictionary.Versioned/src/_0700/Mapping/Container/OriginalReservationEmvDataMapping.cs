/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned forms of the
 * original-reservation EMV container. The versioned form keeps the date, the time and the currency
 * code as separate fields, while the unversioned form holds one combined date-time and an amount
 * that carries its own currency code. Each direction splits or joins these values through the
 * shared converters.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class OriginalReservationEmvDataMapping
    {
        /// <summary>
        /// The lambdas of both maps capture the ep2DateTimeConverter instance, so that instance
        /// does the conversion each time a mapping runs.
        /// </summary>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // Versioned -> Unversioned
            mapperCfg
                .CreateMap<OriginalReservationEmvData, Unversioned.Container.OriginalReservationEmvData>()
                .ForMember(x => x.AmountAuthorised, opt => opt.MapFrom(y => y.AmountAuthorised.HasValue ? Ep2ContainerAmountConverter.Convert(y, y.AmountAuthorised, y.TransactionCurrencyCode) : null))
                .ForMember(x => x.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)));

            // Unversioned -> Versioned
            mapperCfg
                .CreateMap<Unversioned.Container.OriginalReservationEmvData, OriginalReservationEmvData>()
                .ForMember(x => x.TransactionCurrencyCode, opt => opt.MapFrom(y => y.AmountAuthorised.CurrencyCode))
                .ForMember(x => x.TransactionDate, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Date(y.TransactionDateTime)))
                .ForMember(x => x.TransactionTime, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Time(y.TransactionDateTime)))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
