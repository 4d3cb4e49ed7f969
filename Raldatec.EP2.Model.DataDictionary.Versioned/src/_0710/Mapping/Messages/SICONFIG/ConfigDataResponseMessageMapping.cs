/*
 * Registers AutoMapper maps that convert between the versioned SICONFIG config-data response
 * message and the unversioned ConfigDataResponse model, in both directions. The message wraps its
 * data in a nested ConfigDataResponse member. Mapping to the unversioned model lifts each field
 * out of that member. Mapping back assigns the whole model to the nested member, which AutoMapper
 * fills through the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SICONFIG
{
    public static class ConfigDataResponseMessageMapping
    {
        /// <summary>
        /// Adds the maps to the given configuration expression, so call it before the mapper is
        /// built from that configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each destination member reads from src.ConfigDataResponse rather than from the
            // message itself, because the message holds its fields one level down.
            mapperCfg.CreateMap<ConfigDataResponseMessage, ConfigDataResponse>()
                .ForMember(dest => dest.AcquirerInitServerData,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData))
                .ForMember(dest => dest.CardProfileTableData,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.CardProfileTableData))
                .ForMember(dest => dest.CertificationAuthData,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.CertificationAuthData))
                .ForMember(dest => dest.ListOfAids, opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataResponse.SCId))
                .ForMember(dest => dest.TerminalApplicationConfigData,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigData))
                .ForMember(dest => dest.TerminalApplicationConfigDataECommerce,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigDataECommerce))
                .ForMember(dest => dest.TerminalConfigData,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData))
                .ForMember(dest => dest.TerminalContactlessApplicationConfigData,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalContactlessApplicationConfigData))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber));


            // MapFrom(src => src) passes the whole unversioned object to the nested member. That
            // mapping only works because the map below is also registered.
            mapperCfg.CreateMap<ConfigDataResponse, ConfigDataResponseMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataResponse,
                    opt => opt.MapFrom(src => src))
                ;

            // The full name is needed because the ConfigDataResponse alias points at the
            // unversioned type; unlisted members map by matching names.
            mapperCfg.CreateMap<ConfigDataResponse, DataDictionary.Versioned._0710.Messages.SICONFIG.ConfigDataResponse>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
