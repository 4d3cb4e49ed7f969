/*
 * Registers AutoMapper maps in both directions between the unversioned container product records
 * and their 0600 versioned counterparts: the record container, e-commerce or order-reference
 * records, airline records, flight legs, fuel, shop and recurring records. Maps into the versioned
 * model ignore ParentContainer and Ep2Extensions and turn nullable amounts into long? values. Maps
 * back into the unversioned model rebuild amounts through Ep2ContainerAmountConverter.Convert.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using VersionedCommon = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class ProductRecordsMapping
    {
        /// <summary>
        /// Adds every map to the given configuration expression; it builds nothing itself.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            

            // The record list has a different name in each model, so RecordsOrderReference is
            // routed to RecordsECommerce explicitly, and AutoMapper then maps its elements with
            // the RecordOrderReference to RecordECommerce map below.
            mapperCfg.CreateMap<Unversioned.Container.ProductRecords, VersionedContainer.ProductRecords>()
                .ForMember(x => x.RecordsECommerce, opt => { opt.MapFrom(src => src.RecordsOrderReference); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); });

            // Only the list rename is configured here; every other member is matched by name.
            mapperCfg.CreateMap<VersionedContainer.ProductRecords, Unversioned.Container.ProductRecords>()
                .ForMember(x => x.RecordsOrderReference, opt => { opt.MapFrom(src => src.RecordsECommerce); });

            // ParentContainer and Ep2Extensions are ignored, so they are never filled from the
            // source and are left to whatever code sets them on the versioned object.
            mapperCfg.CreateMap<UnversionedContainer.RecordOrderReference, VersionedContainer.RecordECommerce>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Price, opt => { opt.MapFrom(src => src.Price != null ? (long?)(src.Price.Value) : null); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
            ;

            // Convert receives the whole source record along with its Price, not the bare number
            // alone.
            mapperCfg.CreateMap<VersionedContainer.RecordECommerce, UnversionedContainer.RecordOrderReference>()
                .ForMember(x => x.Price,
                    opt => { opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)); });

            // No member options: this direction relies entirely on AutoMapper's name matching.
            mapperCfg.CreateMap<VersionedContainer.RecordAirline, Unversioned.Container.RecordAirline>()
            ;
            mapperCfg.CreateMap<Unversioned.Container.RecordAirline, VersionedContainer.RecordAirline>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
            ;

            mapperCfg.CreateMap<VersionedContainer.FlightLeg, Unversioned.Container.FlightLeg>()
            ;
            mapperCfg.CreateMap<Unversioned.Container.FlightLeg, VersionedContainer.FlightLeg>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
            ;

            // Price and UnitPrice are converted separately, each call passing the same source
            // record.
            mapperCfg.CreateMap<VersionedContainer.RecordFuel, Unversioned.Container.RecordFuel>()
                .ForMember(x => x.Price,
                    opt => { opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)); })
                .ForMember(x => x.UnitPrice,
                    opt => { opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.UnitPrice)); });

            // Uses the same null-safe cast as the order-reference map, applied to both Price and
            // UnitPrice.
            mapperCfg.CreateMap<Unversioned.Container.RecordFuel, VersionedContainer.RecordFuel>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.Price, opt => { opt.MapFrom(y => y.Price != null ? (long?)(y.Price.Value) : null); })
                .ForMember(x => x.UnitPrice, opt => { opt.MapFrom(y => y.UnitPrice != null ? (long?)(y.UnitPrice.Value) : null); })
            ;

            mapperCfg.CreateMap<VersionedContainer.RecordShop, Unversioned.Container.RecordShop>()
                .ForMember(x => x.Price,
                    opt => { opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)); });

            mapperCfg.CreateMap<Unversioned.Container.RecordShop, VersionedContainer.RecordShop>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.Price, opt => { opt.MapFrom(y => y.Price != null ? (long?)(y.Price.Value) : null); })
                ;

            // Recurring records have no amount fields configured in either direction; only the
            // versioned side's parent and extensions are ignored.
            mapperCfg.CreateMap<VersionedContainer.RecordRecurring, UnversionedContainer.RecordRecurring>()
            ;
            mapperCfg.CreateMap<UnversionedContainer.RecordRecurring, VersionedContainer.RecordRecurring>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
            ;

        }
    }
}
