/*
 * Registers AutoMapper maps in both directions between the unversioned product-record container
 * types and their versioned counterparts in this namespace. The top-level ProductRecords map
 * renames the order-reference list to the e-commerce list, and the per-record maps handle the
 * elements of that list and the other record kinds. Toward the versioned types, ParentContainer
 * and Ep2Extensions are left unset, and amount objects are flattened to nullable longs. Toward the
 * unversioned types, amounts are rebuilt through Ep2ContainerAmountConverter. The maps only take
 * effect once the caller builds a mapper configuration from the expression after CreateMap has
 * run.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;

    /// <summary>
    /// Stateless holder for the map registrations, so calling CreateMap twice on the same
    /// expression would register every pair again.
    /// </summary>
    public static class ProductRecordsMapping
    {
        /// <summary>
        /// Each CreateMap pairs a source and destination type, and unlisted members match by name,
        /// so RecordAirline, FlightLeg and RecordRecurring copy entirely by convention. Nested
        /// records are converted through the other maps registered here, whatever order they are
        /// added in. Ignore keeps ParentContainer and Ep2Extensions out of AutoMapper's
        /// unmapped-member check and leaves them untouched. An unversioned price whose Value is
        /// 1250 becomes a versioned price of 1250, and a null price stays null. The reverse
        /// direction passes the whole source record with the amount to
        /// Ep2ContainerAmountConverter.Convert, so the conversion can draw on other fields of that
        /// record.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Unversioned --> New version
            mapperCfg.CreateMap<Unversioned.Container.ProductRecords, Container.ProductRecords>()
                .ForMember(x => x.RecordsECommerce, opt => opt.MapFrom(src => src.RecordsOrderReference))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // New version --> Unversioned
            mapperCfg.CreateMap<Container.ProductRecords, Unversioned.Container.ProductRecords>()
                .ForMember(x => x.RecordsOrderReference, opt => opt.MapFrom(src => src.RecordsECommerce));
			
            // Unversioned --> New version
            mapperCfg.CreateMap<Unversioned.Container.RecordOrderReference, Container.RecordECommerce>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(src => src.Price != null ? (long?) src.Price.Value : null))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // New version --> Unversioned
            mapperCfg.CreateMap<Container.RecordECommerce, Unversioned.Container.RecordOrderReference>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));

            // New version --> Unversioned
            mapperCfg.CreateMap<Container.RecordAirline, Unversioned.Container.RecordAirline>();

            // Unversioned --> New version
            mapperCfg.CreateMap<Unversioned.Container.RecordAirline, Container.RecordAirline>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // New version --> Unversioned
            mapperCfg.CreateMap<Container.FlightLeg, Unversioned.Container.FlightLeg>();

            // Unversioned --> New version
            mapperCfg.CreateMap<Unversioned.Container.FlightLeg, Container.FlightLeg>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // New version --> Unversioned
            mapperCfg.CreateMap<Container.RecordFuel, Unversioned.Container.RecordFuel>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)))
                .ForMember(x => x.UnitPrice, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.UnitPrice)));

            // Unversioned --> New version
            mapperCfg.CreateMap<Unversioned.Container.RecordFuel, Container.RecordFuel>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(y => (y.Price != null) ? (long?) y.Price.Value : null))
                .ForMember(x => x.UnitPrice, opt => opt.MapFrom(y => (y.UnitPrice != null) ? (long?) y.UnitPrice.Value : null));

            // New version --> Unversioned
            mapperCfg.CreateMap<Container.RecordShop, Unversioned.Container.RecordShop>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));

            // Unversioned --> New version
            mapperCfg.CreateMap<Unversioned.Container.RecordShop, Container.RecordShop>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(y => (y.Price != null) ? (long?) y.Price.Value : null));

            // New version --> Unversioned
            mapperCfg.CreateMap<Container.RecordRecurring, Unversioned.Container.RecordRecurring>();

            // Unversioned --> New version
            mapperCfg.CreateMap<Unversioned.Container.RecordRecurring, Container.RecordRecurring>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
