/*
 * Registers AutoMapper maps that convert the unversioned SICONFIG config data response to and from
 * its 0610 versioned form. Going to the versioned form, the message wrapper gets its inner
 * response from the second map. Going back, the wrapper's inner fields are copied into the
 * unversioned object. CreateMap must run on the configuration expression before the mapper is
 * built.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SICONFIG
{
    public static class ConfigDataResponseMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The whole source object is mapped into the nested ConfigDataResponse member, so the
            // wrapper and its inner response are built from the same unversioned instance.
            // ParentContainer and Ep2Extensions have no source counterpart and are left unset.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataResponse, Versioned._0610.Messages.SICONFIG.ConfigDataResponseMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataResponse, opt => opt.MapFrom(src => src));

            // This map fills the nested response for the wrapper map above. Its remaining members
            // are matched by name.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataResponse, Versioned._0610.Messages.SICONFIG.ConfigDataResponse>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());

            // Each member is read through src.ConfigDataResponse, because the wrapper holds the
            // data one level down.
            mapperCfg.CreateMap<Versioned._0610.Messages.SICONFIG.ConfigDataResponseMessage, Unversioned.Messages.SICONFIG.ConfigDataResponse>()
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
        }
    }
}
