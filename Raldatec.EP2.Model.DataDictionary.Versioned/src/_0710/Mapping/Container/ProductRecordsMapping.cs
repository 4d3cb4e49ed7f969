/*
 * Registers two-way AutoMapper maps between the unversioned product-record container types and
 * their counterparts in the _0710 namespace. Each pair of types gets one map per direction.
 * CreateMap must run on the configuration expression before the mapper is built from it. Maps into
 * the _0710 types skip ParentContainer and Ep2Extensions. Amounts move between a long? on the
 * _0710 side and an object exposing Value on the unversioned side.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class ProductRecordsMapping
    {
        /// <summary>
        /// Adds every map to mapperCfg and returns nothing; the caller owns the configuration and
        /// builds the mapper from it afterwards.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region Unversioned to Versioned
            // The source member is RecordsOrderReference and the target is RecordOrderReference,
            // so AutoMapper's name matching would not pair them; MapFrom links them explicitly.
            mapperCfg.CreateMap<ProductRecords, _0710.Container.ProductRecords>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.RecordOrderReference, opt => opt.MapFrom(src => src.RecordsOrderReference));
            #endregion

            #region Versioned to Unversioned
            // The same rename is spelled out in reverse. ParentContainer and Ep2Extensions need no
            // entry here, because only destination members have to be accounted for.
            mapperCfg.CreateMap<_0710.Container.ProductRecords, ProductRecords>()
                .ForMember(x => x.RecordsOrderReference, opt => opt.MapFrom(src => src.RecordOrderReference));
            #endregion

            ////////////////////////////////////////////////////////////////

            #region Versioned to Unversioned
            mapperCfg.CreateMap<_0710.Container.RecordOrderReference, RecordOrderReference>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));
            #endregion

            #region Unversioned to Versioned
            // ParentContainer and Ep2Extensions are not filled from the source, and Ignore keeps
            // AutoMapper's configuration validation from reporting them as unmapped. The cast to
            // long? gives both branches a common type, so a null Price yields null rather than a
            // read of Value on null.
            mapperCfg.CreateMap<RecordOrderReference, _0710.Container.RecordOrderReference>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(src => src.Price != null ? (long?)src.Price.Value : null))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            #endregion

            ////////////////////////////////////////////////////////////////

            #region Versioned to Unversioned
            mapperCfg.CreateMap<_0710.Container.RecordAirline, RecordAirline>();
            #endregion

            #region Unversioned to Versioned
            // Same-named members are copied by convention; only the two container-link members are
            // excluded, as in every map into the _0710 types.
            mapperCfg.CreateMap<RecordAirline, _0710.Container.RecordAirline>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            #endregion

            ////////////////////////////////////////////////////////////////

            #region Versioned to Unversioned
            mapperCfg.CreateMap<_0710.Container.FlightLeg, FlightLeg>();
            #endregion

            #region Unversioned to Versioned
            // FlightLeg follows the airline pattern: a convention copy back, with ParentContainer
            // and Ep2Extensions left untouched going forward.
            mapperCfg.CreateMap<FlightLeg, _0710.Container.FlightLeg>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            #endregion
            ////////////////////////////////////////////////////////////////

            #region Versioned to Unversioned
            mapperCfg.CreateMap<_0710.Container.RecordFuel, RecordFuel>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)))
                .ForMember(x => x.UnitPrice, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.UnitPrice)));
            #endregion

            #region Unversioned to Versioned
            // Price and UnitPrice are unwrapped separately, so one can be null while the other
            // keeps its value. For example, a null Price with a UnitPrice whose Value is 150 gives
            // Price null and UnitPrice 150. The reverse map hands the whole record plus each
            // amount to Ep2ContainerAmountConverter.Convert.
            mapperCfg.CreateMap<RecordFuel, _0710.Container.RecordFuel>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(y => y.Price != null ? (long?)y.Price.Value : null))
                .ForMember(x => x.UnitPrice, opt => opt.MapFrom(y => y.UnitPrice != null ? (long?)y.UnitPrice.Value : null))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            #endregion

            ////////////////////////////////////////////////////////////////

            #region Versioned to Unversioned
            mapperCfg.CreateMap<_0710.Container.RecordShop, RecordShop>()
                .ForMember(x => x.Price, opt => opt.MapFrom(src => Ep2ContainerAmountConverter.Convert(src, src.Price)));
            #endregion

            #region Unversioned to Versioned
            // Price is unwrapped the same way as on the order reference, with null kept as null.
            mapperCfg.CreateMap<RecordShop, _0710.Container.RecordShop>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.Price, opt => opt.MapFrom(y => y.Price != null ? (long?)y.Price.Value : null));
            #endregion

            ////////////////////////////////////////////////////////////////

            #region Versioned to Unversioned
            mapperCfg.CreateMap<_0710.Container.RecordRecurring, RecordRecurring>();
            #endregion

            #region Unversioned to Versioned
            // No member is mapped explicitly, so everything besides the two container-link members
            // relies on matching names.
            mapperCfg.CreateMap<RecordRecurring, _0710.Container.RecordRecurring>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            #endregion
        }
    }
}
