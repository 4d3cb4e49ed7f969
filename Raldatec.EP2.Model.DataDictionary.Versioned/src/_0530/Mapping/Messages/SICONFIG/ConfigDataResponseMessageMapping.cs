/*
 * Registers AutoMapper maps that convert the versioned 0530 SICONFIG config data response message
 * to the unversioned ConfigDataResponse and back. The message holds its data in a nested
 * ConfigDataResponse object. Going to the unversioned type, each field is read out of that nested
 * object. Going back, the whole unversioned object is mapped into the nested object, which relies
 * on the third map for its own members.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SICONFIG
{
    public static class ConfigDataResponseMessageMapping
    {
        /// <summary>
        /// Must be called on the configuration expression before the mapper is built, so that all
        /// three maps are available.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {

            // Each destination field is taken from the message's nested ConfigDataResponse rather
            // than from the message itself, where AutoMapper would look for same-named members by
            // default.
            mapperCfg.CreateMap<
                _0530.Messages.SICONFIG.ConfigDataResponseMessage,
                Unversioned.Messages.SICONFIG.ConfigDataResponse> ()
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
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber))
            ;



            // MapFrom(src => src) sends the entire unversioned object into the nested property.
            // AutoMapper then uses the next map to fill it. ParentContainer and Ep2Extensions have
            // no source, so they are ignored.
            mapperCfg.CreateMap<
                    Unversioned.Messages.SICONFIG.ConfigDataResponse,
                    _0530.Messages.SICONFIG.ConfigDataResponseMessage>()

                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataResponse, opt => opt.MapFrom(src => src))
                ;

            // Fills the nested versioned object by matching member names. The two container and
            // extension members are ignored because the unversioned type has nothing to supply for
            // them.
            mapperCfg.CreateMap<
                    Unversioned.Messages.SICONFIG.ConfigDataResponse,
                    _0530.Messages.SICONFIG.ConfigDataResponse>()

                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
