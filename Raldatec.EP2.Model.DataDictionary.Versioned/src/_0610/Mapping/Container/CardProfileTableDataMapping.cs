/*
 * Registers two-way AutoMapper maps between the 0610 container types and the unversioned container
 * types of the same name, for five container types. Each static CreateMap adds its pair of maps to
 * the shared MapperConfigurationExpression passed in, so it must run before the mapper
 * configuration is built. Members are matched by name. When mapping back into a 0610 type,
 * Ep2Extensions and ParentContainer are not filled from the source.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    /// Automapper mapping
    /// </summary>
    public static class CardProfileTableDataMapping
    {
        /// <summary>
        /// Create automapper map
        /// </summary>
        /// <param name="mapperCfg">Automapper</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // No member is configured here, so every member of the unversioned object is filled by
            // AutoMapper's name matching against the 0610 source.
            mapperCfg.CreateMap<_0610.Container.CardProfileTableData, CardProfileTableData>();
            // Ep2Extensions and ParentContainer are ignored, so the new 0610 object keeps whatever
            // defaults its own construction gives them.
            mapperCfg.CreateMap<CardProfileTableData, _0610.Container.CardProfileTableData>()
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }

    /// <summary>
    ///  Automapper mapping
    /// </summary>
    public static class CashbackAmountRangeMapping
    {
        /// <summary>
        /// Create automapper map
        /// </summary>
        /// <param name="mapperCfg">Automapper</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Plain name-matched copy from the 0610 range into the unversioned one.
            mapperCfg.CreateMap<_0610.Container.CashbackAmountRange, CashbackAmountRange>();
            // Same two ignored members as the other reverse maps.
            mapperCfg.CreateMap<CashbackAmountRange, _0610.Container.CashbackAmountRange>()
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }

    /// <summary>
    /// Automapper mapping
    /// </summary>
    public static class CertificationAuthDataMapping
    {
        /// <summary>
        /// Create automapper map
        /// </summary>
        /// <param name="mapperCfg">Automapper</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Name-matched copy of the 0610 authority data.
            mapperCfg.CreateMap<_0610.Container.CertificationAuthData, CertificationAuthData>();
            // The ignore order differs from the other maps, but the effect is the same.
            mapperCfg.CreateMap<CertificationAuthData, _0610.Container.CertificationAuthData>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
    /// <summary>
    /// Automapper mapping
    /// </summary>
    public static class CommunicationAddressMapping
    {
        /// <summary>
        /// Create automapper map
        /// </summary>
        /// <param name="mapperCfg">Automapper</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Name-matched copy of the 0610 address.
            mapperCfg.CreateMap<_0610.Container.CommunicationAddress, CommunicationAddress>();
            mapperCfg.CreateMap<CommunicationAddress, _0610.Container.CommunicationAddress>()
                    .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }

    /// <summary>
    /// Automapper mapping
    /// </summary>
    public static class ContactlessConfigurationOptionsMapping
    {
        /// <summary>
        /// Create automapper map
        /// </summary>
        /// <param name="mapperCfg">Automapper</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Unlike the other forward maps, three contactless data members are ignored here, so
            // this map leaves them unset on the unversioned object.
            mapperCfg.CreateMap<_0610.Container.ContactlessConfigurationOptions, ContactlessConfigurationOptions>()
                    .ForMember(x => x.ContactlessTerminalRiskManagementData, opt => opt.Ignore())
                    .ForMember(x => x.ContactlessCashbackData, opt => opt.Ignore())
                    .ForMember(x => x.ContactlessPanRetrievalData, opt => opt.Ignore());

            // The reverse map does not ignore the three contactless members, so AutoMapper fills
            // them by name wherever the 0610 type has them.
            mapperCfg.CreateMap<ContactlessConfigurationOptions, _0610.Container.ContactlessConfigurationOptions>()
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
