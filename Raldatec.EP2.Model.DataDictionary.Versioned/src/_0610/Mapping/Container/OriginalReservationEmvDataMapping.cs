/*
 * Converts OriginalReservationEmvData between the 0610 versioned form, which holds the amount,
 * currency code, date and time as separate members, and the unversioned form, which combines them.
 * Toward the unversioned side, the amount and currency are merged by Ep2ContainerAmountConverter,
 * and the date and time by the supplied Ep2DateTimeConverter. The reverse map splits them apart
 * again. The converter instance is captured by the lambdas, so it is called each time an object is
 * mapped, not while the configuration is built.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using VersionedOriginalReservationEmvData = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.OriginalReservationEmvData;
using UnversionedOriginalReservationEmvData = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.OriginalReservationEmvData;
using VersionedEp2ContainerAmountConverter =
    Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter.Ep2ContainerAmountConverter;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    ///     Mapping configuration for the <see cref="Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.OriginalReservationEmvData" /> and
    ///     <see cref="Raldatec.EP2.Model.DataDictionary.Unversioned.Container.OriginalReservationEmvData" /> classes.
    /// </summary>
    public static class OriginalReservationEmvDataMapping
    {
        /// <summary>
        ///     Configures the mapping between the the <see cref="Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.OriginalReservationEmvData" /> and
        ///     <see cref="Raldatec.EP2.Model.DataDictionary.Unversioned.Container.OriginalReservationEmvData" /> classes.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration to modify.</param>
        /// <param name="ep2DateTimeConverter">The <see cref="Ep2DateTimeConverter"/>.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateTimeConverter ep2DateTimeConverter)
        {
            // A null AmountAuthorised maps to null without calling the converter. For example, a
            // source with no amount but a currency code still yields a null amount, and the
            // currency code is dropped.
            mapperCfg.CreateMap<VersionedOriginalReservationEmvData, UnversionedOriginalReservationEmvData>()
                .ForMember(x => x.AmountAuthorised, opt => opt.MapFrom(y => y.AmountAuthorised.HasValue
                    ? VersionedEp2ContainerAmountConverter.Convert(y, y.AmountAuthorised, y.TransactionCurrencyCode, null)
                    : null))
                .ForMember(x => x.TransactionDateTime, opt => opt.MapFrom(y => ep2DateTimeConverter.Convert(y.TransactionDate, y.TransactionTime)))
                ;
            
            // The currency code is read from the unversioned amount. AutoMapper evaluates MapFrom
            // expressions null-safely, so a null AmountAuthorised gives a null
            // TransactionCurrencyCode instead of throwing. Date and time are each derived from the
            // single TransactionDateTime.
            mapperCfg.CreateMap<UnversionedOriginalReservationEmvData, VersionedOriginalReservationEmvData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.TransactionCurrencyCode, opt => opt.MapFrom(y => y.AmountAuthorised.CurrencyCode))
                .ForMember(x => x.TransactionDate, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Date(y.TransactionDateTime)))
                .ForMember(x => x.TransactionTime, opt => opt.MapFrom(y => ep2DateTimeConverter.ConvertToEp2Time(y.TransactionDateTime)))
                ;
        }
    }
}
