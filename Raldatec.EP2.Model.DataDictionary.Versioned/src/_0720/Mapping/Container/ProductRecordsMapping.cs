/*
 * Registers AutoMapper maps in both directions between the unversioned container product-record
 * types and their 0720 versioned counterparts, for the order reference and for the airline,
 * flight-leg, fuel, shop and recurring records. Mapping into versioned types ignores
 * ParentContainer and Ep2Extensions and unwraps amount objects into nullable longs. Mapping back
 * to unversioned types rebuilds each amount through Ep2ContainerAmountConverter, which receives
 * the whole source record along with the value.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using UnversionedContainer = Unversioned.Container;

    public static class ProductRecordsMapping
    {
        /// <summary>
        /// Both directions of each type pair must be registered on the same configuration before
        /// the mapper is built, or that conversion has no map.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The two sides name the order-reference member differently, so it is wired explicitly
            // here and again in the reverse map below.
            mapperCfg.CreateMap<UnversionedContainer.ProductRecords, ProductRecords>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.RecordOrderReference, opt => opt.MapFrom(src => src.RecordsOrderReference));
            // No Ignore is needed in this direction, so AutoMapper fills every other unversioned
            // member by matching names.
            mapperCfg.CreateMap<ProductRecords, UnversionedContainer.ProductRecords>()
                .ForMember(x => x.RecordsOrderReference,
                    opt => opt.MapFrom(src => src.RecordOrderReference));

            // Price is unwrapped from its amount object, so a null amount stays null and an amount
            // with Value 1250 becomes 1250.
            mapperCfg.CreateMap<UnversionedContainer.RecordOrderReference, RecordOrderReference>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(src => src.Price != null ? src.Price.Value : default(long?)))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            // The raw long is turned back into an amount object by passing the converter the
            // owning record as well as the value.
            mapperCfg.CreateMap<RecordOrderReference, UnversionedContainer.RecordOrderReference>()
                .ForMember(x => x.Price,
                    opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));

            // Airline records have no amount fields, so a default name-matched map is enough in
            // this direction.
            mapperCfg.CreateMap<RecordAirline, UnversionedContainer.RecordAirline>();
            mapperCfg.CreateMap<UnversionedContainer.RecordAirline, RecordAirline>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            mapperCfg.CreateMap<FlightLeg, UnversionedContainer.FlightLeg>();
            mapperCfg.CreateMap<UnversionedContainer.FlightLeg, FlightLeg>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // Price and UnitPrice are converted separately, each with the same source record as
            // context.
            mapperCfg.CreateMap<RecordFuel, UnversionedContainer.RecordFuel>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)))
                .ForMember(x => x.UnitPrice, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.UnitPrice)));
            // Each amount is unwrapped independently, so a null UnitPrice leaves a null long even
            // when Price is set.
            mapperCfg.CreateMap<UnversionedContainer.RecordFuel, RecordFuel>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.Price,
                    opt => opt.MapFrom(y => (y.Price != null) ? y.Price.Value : default(long?)))
                .ForMember(x => x.UnitPrice,
                    opt => opt.MapFrom(y => (y.UnitPrice != null) ? y.UnitPrice.Value : default(long?)));

            mapperCfg.CreateMap<RecordShop, UnversionedContainer.RecordShop>().ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));
            mapperCfg.CreateMap<UnversionedContainer.RecordShop, RecordShop>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.Price,
                    opt => opt.MapFrom(y => (y.Price != null) ? y.Price.Value : default(long?)));
            
            // Recurring records, like airline and flight-leg records, carry no amounts and need
            // only the ignored members on the versioned side.
            mapperCfg.CreateMap<RecordRecurring, UnversionedContainer.RecordRecurring>();
            mapperCfg.CreateMap<UnversionedContainer.RecordRecurring, RecordRecurring>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
