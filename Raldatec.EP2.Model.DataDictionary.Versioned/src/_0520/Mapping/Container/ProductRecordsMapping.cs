/*
 * Registers AutoMapper maps in both directions between the unversioned container records and their
 * 0520 versioned counterparts: product records, e-commerce/order-reference, airline, flight leg,
 * fuel, shop and recurring records. Maps into a versioned type ignore ParentContainer and
 * Ep2Extensions. Maps into a versioned type read a nullable Price (or UnitPrice) through its Value
 * as a long?. Maps out of a versioned type build the amount with
 * Ep2ContainerAmountConverter.Convert from the whole record plus the raw value. Members not named
 * here are paired by AutoMapper's name matching. The maps take effect only once a
 * MapperConfiguration is built from the expression passed in.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using CompressedProductRec = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.ProductRecords;
using CompressedRecOrderRef = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.RecordOrderReference;
using CompressedFlightLeg = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.FlightLeg;
using FlightLeg = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.FlightLeg;
using ProductRec = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.ProductRecords;
using RecECom = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.RecordECommerce;
using RecAir = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.RecordAirline;
using CompRecAir = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.RecordAirline;
using RecFuel = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.RecordFuel;
using CompRecFuel = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.RecordFuel;
using RecShop = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.RecordShop;
using CompRecShop = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.RecordShop;
using RecRecur = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.RecordRecurring;
using CompRecRecur = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.RecordRecurring;
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class ProductRecordsMapping
    {
        /// <summary>
        /// Adds every pair to the given expression. The calls can run in any order, because
        /// AutoMapper resolves nested maps when the configuration is built.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The compressed RecordsOrderReference feeds RecordsECommerce, and its items go
            // through the order-reference to e-commerce map below. The owning container and the
            // extensions are not carried over, so they keep their defaults.
            mapperCfg.CreateMap<CompressedProductRec, ProductRec>()
                .ForMember(x => x.RecordsECommerce, opt => opt.MapFrom(src => src.RecordsOrderReference))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // Reverse of the pair above, with RecordsECommerce sent back into
            // RecordsOrderReference.
            mapperCfg.CreateMap<ProductRec, CompressedProductRec>()
                .ForMember(x => x.RecordsOrderReference, opt => opt.MapFrom(src => src.RecordsECommerce));

            // e-Commerce record
            mapperCfg.CreateMap<CompressedRecOrderRef, RecECom>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(src =>
                    src.Price != null ? (long?)src.Price.Value : null))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // OrderId is ignored, so it keeps its default and is not reported as unmapped on
            // validation. The amount's conversion uses the record itself as context, along with
            // the long price.
            mapperCfg.CreateMap<RecECom, CompressedRecOrderRef>()
                .ForMember(x => x.OrderId, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(src =>
                    Ep2ContainerAmountConverter.Convert(src, src.Price)));

            // airline record 
            mapperCfg.CreateMap<RecAir, CompRecAir>();

            // An inbound price is copied as its Value, so a Value of 1250 gives 1250L and a null
            // Price gives null instead of being dereferenced.
            mapperCfg.CreateMap<CompRecAir, RecAir>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // flight leg 
            mapperCfg.CreateMap<FlightLeg, CompressedFlightLeg>();

            mapperCfg.CreateMap<CompressedFlightLeg, FlightLeg>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // fuel record
            mapperCfg.CreateMap<RecFuel, CompRecFuel>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src =>
                    Ep2ContainerAmountConverter.Convert(src, src.Price)))
                .ForMember(x => x.UnitPrice, opt => opt.MapFrom(src =>
                    Ep2ContainerAmountConverter.Convert(src, src.UnitPrice)));

            // Price and UnitPrice are handled one by one. A null UnitPrice stays null even when
            // Price is set.
            mapperCfg.CreateMap<CompRecFuel, RecFuel>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(src =>
                    src.Price != null ? (long?)src.Price.Value : null))
                .ForMember(x => x.UnitPrice, opt => opt.MapFrom(src =>
                    src.UnitPrice != null ? (long?)src.UnitPrice.Value : null));

            // shop record
            mapperCfg.CreateMap<RecShop, CompRecShop>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src =>
                    Ep2ContainerAmountConverter.Convert(src, src.Price)));

            // Apart from the nullable Price, this mirrors the e-commerce inbound map.
            mapperCfg.CreateMap<CompRecShop, RecShop>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(src =>
                    src.Price != null ? (long?)src.Price.Value : null));

            // recurring record 
            mapperCfg.CreateMap<RecRecur, CompRecRecur>();

            // Only the two versioned-only members need ignoring. Everything else matches by name.
            mapperCfg.CreateMap<CompRecRecur, RecRecur>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
