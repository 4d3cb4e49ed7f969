/*
 * Registers AutoMapper maps both ways between the versioned 0730 SICONFIG configuration data
 * response message and the unversioned ConfigDataResponse. Going to unversioned, every destination
 * field is read from the ConfigDataResponse nested inside the message wrapper, so the wrapper's
 * own members are not copied. Going back, the whole unversioned object is handed to that nested
 * member, which AutoMapper resolves through the third map. Both versioned targets skip
 * ParentContainer and Ep2Extensions.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Holds no state; its only member adds maps to a caller-supplied configuration.
    /// </summary>
    public static class ConfigDataResponseMessageMapping
    {
        /// <summary>
        /// Call this before the mapper is built from mapperCfg. Maps for the types of nested
        /// members such as ListOfAids or TerminalConfigData are not registered here, so they must
        /// resolve through the same configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            /* Versioned to unversioned */
            mapperCfg.CreateMap<ConfigDataResponseMessage, Unversioned.Messages.SICONFIG.ConfigDataResponse>()
                    .ForMember(dest => dest.AcquirerInitServerData,
                        opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData))
                    .ForMember(dest => dest.CardProfileTableData,
                        opt => opt.MapFrom(src => src.ConfigDataResponse.CardProfileTableData))
                    .ForMember(dest => dest.CertificationAuthData,
                        opt => opt.MapFrom(src => src.ConfigDataResponse.CertificationAuthData))
                    .ForMember(dest => dest.ListOfAids,
                        opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids))
                    .ForMember(dest => dest.SCId,
                        opt => opt.MapFrom(src => src.ConfigDataResponse.SCId))
                    .ForMember(dest => dest.TerminalApplicationConfigData,
                        opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigData))
                    .ForMember(dest => dest.TerminalApplicationConfigDataECommerce,
                        opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigDataECommerce))
                    .ForMember(dest => dest.TerminalConfigData,
                        opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData))
                    .ForMember(dest => dest.TerminalContactlessApplicationConfigData,
                        opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalContactlessApplicationConfigData))
                    .ForMember(dest => dest.TerminalId,
                        opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalId))
                    .ForMember(dest => dest.MessageNumber,
                        opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber));

            /* Unversioned to versioned */
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataResponse, ConfigDataResponseMessage>()
                     .ForMember(dest => dest.ParentContainer,
                               opt => opt.Ignore())
                     .ForMember(dest => dest.Ep2Extensions,
                                opt => opt.Ignore())
                     .ForMember(dest => dest.ConfigDataResponse,
                                opt => opt.MapFrom(src => src));
            // Needed by the MapFrom(src => src) above; without it there is no map to the inner
            // versioned response and mapping the message fails. Members not listed map by matching
            // names.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataResponse, Versioned._0730.Messages.SICONFIG.ConfigDataResponse>()
                     .ForMember(dest => dest.ParentContainer,
                               opt => opt.Ignore())
                     .ForMember(dest => dest.Ep2Extensions,
                                opt => opt.Ignore());
        }
    }
}
