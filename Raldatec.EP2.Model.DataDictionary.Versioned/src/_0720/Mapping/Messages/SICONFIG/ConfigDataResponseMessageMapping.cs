/*
 * Registers AutoMapper maps that turn the 0720 wrapper message into the unversioned config data
 * response and back. The forward map flattens the wrapper's nested ConfigDataResponse into the
 * unversioned object. The reverse map builds the wrapper and fills its nested ConfigDataResponse
 * from the same unversioned object, which uses the third map. All three maps must be registered on
 * the same configuration expression before the mapper is built.
 */
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SICONFIG
{
    public static class ConfigDataResponseMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {            
            // Each listed destination member is read one level down, through the wrapper's
            // ConfigDataResponse property, rather than from the wrapper itself.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG.ConfigDataResponseMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse>()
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

            // The ignored members are skipped by this map and get no value from the unversioned
            // source.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse, Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG.ConfigDataResponseMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataResponse, opt => opt.MapFrom(src => src));

            // This map fills the nested ConfigDataResponse. It also skips the ParentContainer and
            // Ep2Extensions members.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse, Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG.ConfigDataResponse>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
