/*
 * Registers AutoMapper maps in both directions between the unversioned container product-record
 * types and their _0501 versioned counterparts. The unversioned RecordsOrderReference member is
 * paired with the versioned RecordsECommerce member, and RecordOrderReference is paired with
 * RecordECommerce. Because these names differ, convention alone would not link them. Toward the
 * versioned side, each nullable amount is reduced to a long? taken from its Value, so a Price
 * holding 1250 becomes 1250 and a null Price stays null. Toward the unversioned side, amounts are
 * rebuilt by Ep2ContainerAmountConverter.Convert, which receives the whole source record along
 * with the raw number.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using System.Linq.Expressions;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    /// <summary>
    /// Exposes one static entry point, CreateMap, which must be applied to the
    /// MapperConfigurationExpression before the mapper configuration is built. AutoMapper reads
    /// maps only at that point. Ignored members such as ParentContainer, Ep2Extensions, OrderId and
    /// RecordsAirline get no value from the source when AutoMapper creates the destination, and
    /// configuration validation does not report them as unmapped. The FlightLeg maps and the
    /// RecordRecurring maps rely on same-named members for everything not ignored. Renaming a
    /// member on only one side therefore drops its value unless configuration validation is run.
    /// </summary>
    public static class ProductRecordsMapping
    {
        // Maps between Unversioned.Container.ProductRecords and Versioned._0501.Container.ProductRecords.
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Unversioned -> Versioned
            mapperCfg.CreateMap<ProductRecords, Versioned._0501.Container.ProductRecords>()
                // Properties with the same name.
                .ForMember(x => x.RecordsECommerce, opt => opt.MapFrom(src => src.RecordsOrderReference))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // Versioned -> Unversioned
            mapperCfg.CreateMap<Versioned._0501.Container.ProductRecords, ProductRecords>()
                // Ignore unmapped properties.
                .ForMember(x => x.RecordsOrderReference, opt => opt.MapFrom(src => src.RecordsECommerce))
                .ForMember(x => x.RecordsAirline, opt => opt.Ignore());

            // Unversioned.Container.RecordOrderReference -> Versioned._0501.Container.RecordECommerce.
            mapperCfg.CreateMap<RecordOrderReference, Versioned._0501.Container.RecordECommerce>()
                // Properties with the same name.
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Price, x => x.MapFrom(src => src.Price != null ? (long?)src.Price.Value : default(long?)))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // Versioned._0501.Container.RecordECommerce -> Unversioned.Container.RecordOrderReference.
            mapperCfg.CreateMap<Versioned._0501.Container.RecordECommerce, RecordOrderReference>()
                // Properties with the same name.
                .ForMember(x => x.OrderId, opt => opt.Ignore())
                // Custom conversions.
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));

            // Versioned._0501.Container.FlightLeg -> Unversioned.Container.FlightLeg.
            mapperCfg.CreateMap<Versioned._0501.Container.FlightLeg, FlightLeg>();

            // Unversioned.Container.FlightLeg -> Versioned._0501.Container.FlightLeg.
            mapperCfg.CreateMap<FlightLeg, Versioned._0501.Container.FlightLeg>()
                // Properties with the same type into Versioned.
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // Versioned._0501.Container.RecordFuel -> Unversioned.Container.RecordFuel.
            mapperCfg.CreateMap<Versioned._0501.Container.RecordFuel, RecordFuel>()
                // Properties with the same name.
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)))
                .ForMember(x => x.UnitPrice, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.UnitPrice)));

            // Unversioned.Container.RecordFuel -> Versioned._0501.Container.RecordFuel.
            mapperCfg.CreateMap<RecordFuel, Versioned._0501.Container.RecordFuel>()
                // Properties with the same type into Versioned.
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.Price, x => x.MapFrom(src => src.Price != null ? (long?)src.Price.Value : default(long?)))
                .ForMember(x => x.UnitPrice, x => x.MapFrom(src => src.UnitPrice != null ? (long?)src.UnitPrice.Value : default(long?)));

            // Versioned._0501.Container.RecordShop -> Unversioned.Container.RecordShop.
            mapperCfg.CreateMap<Versioned._0501.Container.RecordShop, RecordShop>()
                // Properties with the same name.
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));

            // Unversioned.Container.RecordShop -> Versioned._0501.Container.RecordShop.
            mapperCfg.CreateMap<RecordShop, Versioned._0501.Container.RecordShop>()
                // Properties with the same type into Versioned.
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.Price, x => x.MapFrom(src => src.Price != null ? (long?)src.Price.Value : default(long?)));

            // Versioned._0501.Container.RecordRecurring -> Unversioned.Container.RecordRecurring.
            mapperCfg.CreateMap<Versioned._0501.Container.RecordRecurring, RecordRecurring>();

            // Unversioned.Container.RecordRecurring -> Versioned._0501.Container.RecordRecurring.
            mapperCfg.CreateMap<RecordRecurring, Versioned._0501.Container.RecordRecurring>()
                // Ignore ParentContainer and Ep2Extensions.
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
