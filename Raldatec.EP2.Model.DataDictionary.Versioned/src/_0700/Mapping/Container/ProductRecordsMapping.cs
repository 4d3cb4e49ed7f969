/*
 * Registers AutoMapper maps in both directions between the unversioned product record types and
 * their counterparts in the 0700 versioned container namespace. Going to the versioned side,
 * amounts are unwrapped to nullable longs and container links are ignored. Coming back, amounts
 * are rebuilt through Ep2ContainerAmountConverter. The ProductRecords map relies on the per-record
 * maps added in the same call.
 */
using System;
using System.Linq.Expressions;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    /// <summary>
    /// Holds no state; CreateMap only adds entries to the configuration it is given.
    /// </summary>
    public static class ProductRecordsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // RecordsOrderReference and RecordsECommerce differ in name, so they are bound
            // explicitly here and again in reverse below. ParentContainer and Ep2Extensions are
            // ignored so that configuration validation does not report them as unmapped, and
            // mapping leaves them unset.
            mapperCfg.CreateMap<ProductRecords, VersionedContainer.ProductRecords>()
                .ForMember(x => x.RecordsECommerce, opt => opt.MapFrom(src => src.RecordsOrderReference))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            mapperCfg.CreateMap<VersionedContainer.ProductRecords, ProductRecords>()
                .ForMember(x => x.RecordsOrderReference, opt => opt.MapFrom(src => src.RecordsECommerce));

            mapperCfg.CreateMap<RecordOrderReference, VersionedContainer.RecordECommerce>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(src => src.Price != null ? (long?)src.Price.Value : null))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            mapperCfg.CreateMap<VersionedContainer.RecordECommerce, RecordOrderReference>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));

            // This map has no custom members, so every property is matched by name; a rename on
            // either side needs a ForMember here.
            mapperCfg.CreateMap<VersionedContainer.RecordAirline, RecordAirline>();

            mapperCfg.CreateMap<RecordAirline, VersionedContainer.RecordAirline>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            mapperCfg.CreateMap<VersionedContainer.FlightLeg, FlightLeg>();

            mapperCfg.CreateMap<FlightLeg, VersionedContainer.FlightLeg>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            mapperCfg.CreateMap<VersionedContainer.RecordFuel, RecordFuel>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)))
                .ForMember(x => x.UnitPrice, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.UnitPrice)));

            // Price and UnitPrice are unwrapped the same way as the order reference price, and
            // each is null-checked on its own.
            mapperCfg.CreateMap<RecordFuel, VersionedContainer.RecordFuel>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(y => y.Price != null ? (long?)y.Price.Value : null))
                .ForMember(x => x.UnitPrice, opt => opt.MapFrom(y => y.UnitPrice != null ? (long?)y.UnitPrice.Value : null))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            mapperCfg.CreateMap<VersionedContainer.RecordShop, RecordShop>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));

            mapperCfg.CreateMap<RecordShop, VersionedContainer.RecordShop>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(y => y.Price != null ? (long?)y.Price.Value : null))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // Like the airline and flight leg maps, the recurring maps match by name only; the
            // reverse direction still ignores the container links.
            mapperCfg.CreateMap<VersionedContainer.RecordRecurring, RecordRecurring>();

            mapperCfg.CreateMap<RecordRecurring, VersionedContainer.RecordRecurring>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
