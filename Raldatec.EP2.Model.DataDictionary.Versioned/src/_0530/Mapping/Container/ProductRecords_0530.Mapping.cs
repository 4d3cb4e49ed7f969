/*
 * Registers two-way AutoMapper maps between the unversioned container product records and their
 * 0530 counterparts, and must run on the configuration expression before a mapper configuration is
 * built from it. The 0530 side names the order-reference records "ECommerce", so the list and its
 * element type are paired explicitly. In the direction toward the 0530 types, ParentContainer and
 * Ep2Extensions are always ignored, and amount objects are flattened to a nullable long taken from
 * their Value. In the direction back, Ep2ContainerAmountConverter rebuilds each amount from the
 * record and its raw number.
 */
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using System;
using System.Text;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    public static class ProductRecordsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // RecordsECommerce is filled from RecordsOrderReference, and each element goes through
            // the RecordOrderReference to RecordECommerce map registered below. ParentContainer
            // and Ep2Extensions are left unset here.
            mapperCfg.CreateMap<Unversioned.Container.ProductRecords, _0530.Container.ProductRecords>()
                .ForMember(x => x.RecordsECommerce, opt => opt.MapFrom(src => src.RecordsOrderReference))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())                    
                ;

            // Only the renamed list needs an explicit member. Every other member maps by matching
            // names.
            mapperCfg.CreateMap<_0530.Container.ProductRecords, Unversioned.Container.ProductRecords>()
                .ForMember(x => x.RecordsOrderReference, opt => opt.MapFrom(src => src.RecordsECommerce))
                ;


            //Record OrderReference To ECommerce
            mapperCfg.CreateMap<Unversioned.Container.RecordOrderReference, _0530.Container.RecordECommerce>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(src => src.Price == null ? null : (Int64?) src.Price.Value))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;

            // The 0530 record keeps Price as a plain nullable number. Ep2ContainerAmountConverter
            // is given the whole source record along with that number to build the unversioned
            // amount.
            mapperCfg.CreateMap<_0530.Container.RecordECommerce, Unversioned.Container.RecordOrderReference>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)))
                ;


            //Airline
            //version airline
            mapperCfg.CreateMap<_0530.Container.RecordAirline, Unversioned.Container.RecordAirline>();

            // Airline members share names on both sides, so only the two 0530-only members need to
            // be ignored.
            mapperCfg.CreateMap<Unversioned.Container.RecordAirline, _0530.Container.RecordAirline>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;


            //Flight leg
            mapperCfg.CreateMap<_0530.Container.FlightLeg, Unversioned.Container.FlightLeg>();

            // Flight legs follow the same pattern as airline records: convention mapping plus the
            // two ignored members.
            mapperCfg.CreateMap<Unversioned.Container.FlightLeg, _0530.Container.FlightLeg>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;


            //Record Fuel
            mapperCfg.CreateMap<_0530.Container.RecordFuel, Unversioned.Container.RecordFuel>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)))
                .ForMember(x => x.UnitPrice, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.UnitPrice)))
                ;

            // Both Price and UnitPrice become null when the source amount is null. Otherwise their
            // Value is cast to a nullable long, so an amount whose Value is 1250 arrives as 1250.
            mapperCfg.CreateMap<Unversioned.Container.RecordFuel, _0530.Container.RecordFuel>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(y => y.Price != null ? (long?)y.Price.Value : null))
                .ForMember(x => x.UnitPrice, opt => opt.MapFrom(y => y.UnitPrice != null ? (long?)y.UnitPrice.Value : null))
                ;


            //Record Shop
            mapperCfg.CreateMap<_0530.Container.RecordShop, Unversioned.Container.RecordShop>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)))
                ;

            // Only Price is an amount on shop records, and it is flattened the same way as the
            // fuel prices.
            mapperCfg.CreateMap<Unversioned.Container.RecordShop, _0530.Container.RecordShop>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(y => y.Price != null ? (Int64?)y.Price.Value : null))
                ;

            //Record Recurring
            mapperCfg.CreateMap<_0530.Container.RecordRecurring, Unversioned.Container.RecordRecurring>();

            // Recurring records carry no amount here, so they need only the two ignores.
            mapperCfg.CreateMap<Unversioned.Container.RecordRecurring, _0530.Container.RecordRecurring>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
