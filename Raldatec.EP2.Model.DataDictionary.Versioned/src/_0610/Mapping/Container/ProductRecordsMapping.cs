/*
 * Registers AutoMapper maps in both directions between the unversioned product-record container
 * types and their 0610 counterparts, so one configuration can translate a product-records
 * container and each nested record kind either way. Each map into the 0610 types ignores
 * ParentContainer and Ep2Extensions. Prices cross as a nullable long in one direction and go
 * through Ep2ContainerAmountConverter in the other.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

using CommonModel = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using RecordAirline = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.RecordAirline;
using RecordECommerce = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.RecordECommerce;
using RecordFuel = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.RecordFuel;
using RecordRecurring = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.RecordRecurring;
using RecordShop = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container.RecordShop;

using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    public static class ProductRecordsMapping
    {
        /// <summary>
        /// Call this on the configuration expression before the mapper is built, because AutoMapper
        /// only uses maps from the configuration it was created from.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The unversioned side names the e-commerce list RecordsOrderReference, so it is
            // mapped explicitly. ParentContainer and Ep2Extensions are left unset, which also
            // keeps them from being reported as unmapped if the configuration is validated.
            mapperCfg.CreateMap<Unversioned.Container.ProductRecords, ProductRecords>()
                    .ForMember(x => x.RecordsECommerce, opt => opt.MapFrom(src => src.RecordsOrderReference))
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // The reverse map repeats the rename; all other members map by matching names.
            mapperCfg.CreateMap<ProductRecords, Unversioned.Container.ProductRecords>()
                    .ForMember(x => x.RecordsOrderReference, opt => opt.MapFrom(src => src.RecordsECommerce));

            // An unversioned Price object becomes its Value as a nullable long. For example, Value
            // 1250 gives 1250, and a null Price gives null instead of throwing.
            mapperCfg.CreateMap<Unversioned.Container.RecordOrderReference, RecordECommerce>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Price, opt => opt.MapFrom(src => (src.Price != null) ? (long?)src.Price.Value : default(long?)))
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // Ep2ContainerAmountConverter receives the whole record along with the long price, so
            // the conversion back can draw on other fields of that record.
            mapperCfg.CreateMap<RecordECommerce, Unversioned.Container.RecordOrderReference>()
                    .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));

            // Airline, flight leg and recurring records need no member overrides toward the
            // unversioned side and map purely by matching names.
            mapperCfg.CreateMap<RecordAirline, Unversioned.Container.RecordAirline>();

            mapperCfg.CreateMap<Unversioned.Container.RecordAirline, RecordAirline>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            mapperCfg.CreateMap<FlightLeg, Unversioned.Container.FlightLeg>();

            mapperCfg.CreateMap<Unversioned.Container.FlightLeg, FlightLeg>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // A fuel record carries two amounts, Price and UnitPrice, and each is converted
            // separately in both directions.
            mapperCfg.CreateMap<RecordFuel, Unversioned.Container.RecordFuel>()
                    .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)))
                    .ForMember(x => x.UnitPrice, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.UnitPrice)));

            mapperCfg.CreateMap<Unversioned.Container.RecordFuel, RecordFuel>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Price, opt => opt.MapFrom(y => (y.Price != null) ? (long?)y.Price.Value : default(long?)))
                    .ForMember(x => x.UnitPrice, opt => opt.MapFrom(y => (y.UnitPrice != null) ? (long?)y.UnitPrice.Value : default(long?)))
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());


            mapperCfg.CreateMap<RecordShop, Unversioned.Container.RecordShop>()
                    .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));

            // This uses the same null-aware price unwrapping as the e-commerce record.
            mapperCfg.CreateMap<Unversioned.Container.RecordShop, RecordShop>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Price, opt => opt.MapFrom(y => (y.Price != null) ? (long?)y.Price.Value : default(long?)))
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            mapperCfg.CreateMap<RecordRecurring, Unversioned.Container.RecordRecurring>();

            mapperCfg.CreateMap<Unversioned.Container.RecordRecurring, RecordRecurring>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());


        }
    }
}
