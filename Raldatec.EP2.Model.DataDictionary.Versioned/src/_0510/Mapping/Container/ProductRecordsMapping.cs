/*
 * Registers two-way AutoMapper maps between the unversioned product records container and the 0510
 * versioned one, and between each record type the container holds. Every map toward the versioned
 * side ignores ParentContainer and Ep2Extensions, and turns price objects into plain nullable
 * numbers. Every map back to the unversioned side that has a price rebuilds the price object
 * through Ep2ContainerAmountConverter, from the source record and the raw number. The maps take
 * effect only once the configuration expression is built into a mapper configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class ProductRecordsMapping
    {
        /// <summary>
        /// Must run on the expression before that expression is turned into a MapperConfiguration,
        /// or these maps are not part of it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The record list has different names on the two sides, so it is mapped explicitly;
            // its items then use the RecordOrderReference-to-RecordECommerce map below.
            mapperCfg.CreateMap<Unversioned.Container.ProductRecords, Versioned._0510.Container.ProductRecords>()
                .ForMember(x => x.RecordsECommerce, opt => opt.MapFrom(src => src.RecordsOrderReference))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            mapperCfg.CreateMap<Versioned._0510.Container.ProductRecords, Unversioned.Container.ProductRecords>()
                .ForMember(x => x.RecordsOrderReference, opt => opt.MapFrom(src => src.RecordsECommerce));
            // Price is unwrapped: a price object whose Value is 1250 becomes 1250, and a missing
            // price becomes null instead of failing on .Value.
            mapperCfg.CreateMap<Unversioned.Container.RecordOrderReference, Versioned._0510.Container.RecordECommerce>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(src => src.Price != null ? src.Price.Value : new long?()))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            // OrderId is not filled from the 0510 record and keeps its default. The price
            // converter receives the whole source record as well as the raw number.
            mapperCfg.CreateMap<Versioned._0510.Container.RecordECommerce, Unversioned.Container.RecordOrderReference>()
                .ForMember(x => x.OrderId, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(src =>
                    Ep2ContainerAmountConverter.Convert(src, src.Price)));

            // Only members with matching names are copied here; this direction needs no extra
            // rules.
            mapperCfg.CreateMap<Versioned._0510.Container.RecordAirline, Unversioned.Container.RecordAirline>();
            mapperCfg.CreateMap<Unversioned.Container.RecordAirline, Versioned._0510.Container.RecordAirline>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            mapperCfg.CreateMap<Versioned._0510.Container.FlightLeg, Unversioned.Container.FlightLeg>();
            mapperCfg.CreateMap<Unversioned.Container.FlightLeg, Versioned._0510.Container.FlightLeg>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // Both amounts go through the converter separately, each with the same source record.
            mapperCfg.CreateMap<Versioned._0510.Container.RecordFuel, Unversioned.Container.RecordFuel>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src =>
                    Ep2ContainerAmountConverter.Convert(src, src.Price)))
                .ForMember(x => x.UnitPrice, opt => opt.MapFrom(src =>
                    Ep2ContainerAmountConverter.Convert(src, src.UnitPrice)));
            // Price and UnitPrice are unwrapped independently, so one can end up null while the
            // other is set.
            mapperCfg.CreateMap<Unversioned.Container.RecordFuel, Versioned._0510.Container.RecordFuel>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(src => src.Price != null ? src.Price.Value : new long?()))
                .ForMember(x => x.UnitPrice, opt => opt.MapFrom(src => src.UnitPrice != null ? src.UnitPrice.Value : new long?()))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            mapperCfg.CreateMap<Versioned._0510.Container.RecordShop, Unversioned.Container.RecordShop>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src =>
                    Ep2ContainerAmountConverter.Convert(src, src.Price)));
            // Same null-safe unwrapping as for the other priced records.
            mapperCfg.CreateMap<Unversioned.Container.RecordShop, Versioned._0510.Container.RecordShop>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(src =>
                    src.Price != null ? src.Price.Value : new long?()))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // Plain member-by-member maps; the reverse direction again leaves ParentContainer and
            // Ep2Extensions unset.
            mapperCfg.CreateMap<Versioned._0510.Container.RecordRecurring, Unversioned.Container.RecordRecurring>();
            mapperCfg.CreateMap<Unversioned.Container.RecordRecurring, Versioned._0510.Container.RecordRecurring>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
