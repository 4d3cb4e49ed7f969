/*
 * Registers AutoMapper maps in both directions between the unversioned product record containers
 * and their 0620 counterparts, so a mapper built from this configuration can convert either way.
 * The ProductRecords maps rename the record list, and AutoMapper converts its elements with the
 * RecordOrderReference and RecordECommerce maps added in the same call. Amounts leave as a
 * nullable long taken from Value and return through Ep2ContainerAmountConverter, which also
 * receives the source record. Other members are copied when their names match, and ParentContainer
 * and Ep2Extensions are ignored on 0620 destinations.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class ProductRecordsMapping
    {
        /// <summary>
        /// Only adds maps to the passed configuration, so it must run before a mapper is built from
        /// it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each RecordOrderReference in RecordsOrderReference becomes a RecordECommerce in
            // RecordsECommerce through the element map below.
            mapperCfg.CreateMap<Unversioned.Container.ProductRecords, _0620.Container.ProductRecords>()
                .ForMember(x => x.RecordsECommerce, opt => { opt.MapFrom(src => src.RecordsOrderReference); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                ;

            mapperCfg.CreateMap<_0620.Container.ProductRecords, Unversioned.Container.ProductRecords>()
                .ForMember(x => x.RecordsOrderReference, opt => { opt.MapFrom(src => src.RecordsECommerce); })
                ;

            mapperCfg.CreateMap<Unversioned.Container.RecordOrderReference, _0620.Container.RecordECommerce>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Price, opt => { opt.MapFrom(src => (src.Price != null ? (long?)src.Price.Value : (long?)null)); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                ;

            mapperCfg.CreateMap<_0620.Container.RecordECommerce, Unversioned.Container.RecordOrderReference>()
                .ForMember(x => x.Price, opt => { opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)); })
                ;


            // No member options here, so every member pairs up by name.
            mapperCfg.CreateMap<_0620.Container.RecordAirline, Unversioned.Container.RecordAirline>();

            mapperCfg.CreateMap<Unversioned.Container.RecordAirline, _0620.Container.RecordAirline>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                ;

            mapperCfg.CreateMap<_0620.Container.FlightLeg, Unversioned.Container.FlightLeg>();

            mapperCfg.CreateMap<Unversioned.Container.FlightLeg, _0620.Container.FlightLeg>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                ;

            // Both amounts use the same converter and the same source record.
            mapperCfg.CreateMap<_0620.Container.RecordFuel, Unversioned.Container.RecordFuel>()
                .ForMember(x => x.Price, opt => { opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)); })
                .ForMember(x => x.UnitPrice, opt => { opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.UnitPrice)); })
                ;

            mapperCfg.CreateMap<Unversioned.Container.RecordFuel, _0620.Container.RecordFuel>()
                .ForMember(x => x.Price, opt => { opt.MapFrom(y => (y.Price != null ? (long?)y.Price.Value : (long?)null)); })
                .ForMember(x => x.UnitPrice, opt => { opt.MapFrom(y => (y.UnitPrice != null ? (long?)y.UnitPrice.Value : (long?)null)); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                ;

            // RecordShop follows the same amount pattern as RecordECommerce, with Price as its
            // only amount.
            mapperCfg.CreateMap<_0620.Container.RecordShop, Unversioned.Container.RecordShop>()
                .ForMember(x => x.Price, opt => { opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)); })
                ;

            mapperCfg.CreateMap<Unversioned.Container.RecordShop, _0620.Container.RecordShop>()
                .ForMember(x => x.Price, opt => { opt.MapFrom(y => (y.Price != null ? (long?)y.Price.Value : (long?)null)); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                ;

            // Recurring records have no amount members, so only the 0620 direction needs options.
            mapperCfg.CreateMap<_0620.Container.RecordRecurring, Unversioned.Container.RecordRecurring>();

            mapperCfg.CreateMap<Unversioned.Container.RecordRecurring, _0620.Container.RecordRecurring>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                ;
        }
    }
}
