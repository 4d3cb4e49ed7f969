/*
 * Registers AutoMapper maps between the 0520 SICONFIG config data response wrapper and the
 * unversioned ConfigDataResponse, in both directions. Going to unversioned, every listed member is
 * read from the wrapper's nested ConfigDataResponse. Going back, the whole unversioned object is
 * mapped into that nested member, and a third map does that step.
 */
using AutoMapper.Configuration;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SICONFIG
{
    public static class ConfigDataResponseMessageMapping
    {
        /// <summary>
        /// Adds all three maps to the given configuration. It has to run before a mapper is built
        /// from that configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // mapping versioned to unversioned message
            mapperCfg.CreateMap<_0520.Messages.SICONFIG.ConfigDataResponseMessage, Unversioned.Messages.SICONFIG.ConfigDataResponse>()
                     .ForMember(dest => dest.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData))
                     .ForMember(dest => dest.CardProfileTableData, opt => opt.MapFrom(src => src.ConfigDataResponse.CardProfileTableData))
                     .ForMember(dest => dest.CertificationAuthData, opt => opt.MapFrom(src => src.ConfigDataResponse.CertificationAuthData))
                     .ForMember(dest => dest.ListOfAids, opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids))
                     .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataResponse.SCId))
                     .ForMember(dest => dest.TerminalApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigData))
                     .ForMember(dest => dest.TerminalApplicationConfigDataECommerce, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigDataECommerce))
                     .ForMember(dest => dest.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData))
                     .ForMember(dest => dest.TerminalContactlessApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalContactlessApplicationConfigData))
                     .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalId))
                     .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber));

            // The wrapper's nested ConfigDataResponse is filled by mapping the entire unversioned
            // source through the map registered below. ParentContainer and Ep2Extensions are
            // ignored, so the source never sets them and they keep their initial values.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataResponse, _0520.Messages.SICONFIG.ConfigDataResponseMessage>()
                     .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                     .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(dest => dest.ConfigDataResponse, opt => opt.MapFrom(src => src));
            
            // Other members of the inner 0520 response are filled by AutoMapper's default matching
            // of same-named members. As in the wrapper map, ParentContainer and Ep2Extensions are
            // excluded.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataResponse, _0520.Messages.SICONFIG.ConfigDataResponse>()
                     .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                     .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
