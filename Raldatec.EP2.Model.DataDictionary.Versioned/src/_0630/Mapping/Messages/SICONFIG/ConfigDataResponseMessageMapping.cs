/*
 * Registers the AutoMapper maps between the versioned 0630 SICONFIG config data response message
 * and the unversioned ConfigDataResponse. Going to the unversioned type, the message is flattened:
 * each listed member is read from the message's nested ConfigDataResponse. Going back, the whole
 * unversioned object is placed into that nested member, which is filled by a third map from the
 * unversioned type to the nested versioned type. The three maps are registered together on one
 * configuration expression.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SICONFIG
{
    public static class ConfigDataResponseMessageMapping
    {

        /// <summary>
        /// Adds all three maps to the given expression, so it has to run before a mapper
        /// configuration is built from that expression.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each listed destination member is read from src.ConfigDataResponse rather than from
            // the message itself, because the message only wraps that nested object.
            mapperCfg.CreateMap<_0630.Messages.SICONFIG.ConfigDataResponseMessage, Unversioned.Messages.SICONFIG.ConfigDataResponse>()
                .ForMember(
                    dest => dest.AcquirerInitServerData,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData)
                )
                .ForMember(
                    dest => dest.CardProfileTableData,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.CardProfileTableData)
                )
                .ForMember(
                    dest => dest.CertificationAuthData,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.CertificationAuthData)
                )
                .ForMember(
                    dest => dest.ListOfAids,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids)
                )
                .ForMember(
                    dest => dest.SCId,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.SCId)
                )
                .ForMember(
                    dest => dest.TerminalApplicationConfigData,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigData)
                )
                .ForMember(
                    dest => dest.TerminalApplicationConfigDataECommerce,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigDataECommerce)
                )
                .ForMember(
                    dest => dest.TerminalConfigData,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData)
                )
                .ForMember(
                    dest => dest.TerminalContactlessApplicationConfigData,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalContactlessApplicationConfigData)
                )
                .ForMember(
                    dest => dest.TerminalId,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalId)
                )
                .ForMember(
                    dest => dest.MessageNumber,
                    opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber)
                );

            // The whole source object is handed to the nested ConfigDataResponse member, and
            // AutoMapper converts it with the map registered below. ParentContainer and
            // Ep2Extensions are ignored, so they are left unset on the new message.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataResponse, _0630.Messages.SICONFIG.ConfigDataResponseMessage>()
                .ForMember(
                    dest => dest.ParentContainer,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dest => dest.Ep2Extensions,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dest => dest.ConfigDataResponse,
                    opt => opt.MapFrom(src => src)
                );

            // The map above relies on this one for its nested member. The same two members are
            // ignored here as well, so they are left unset.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataResponse, _0630.Messages.SICONFIG.ConfigDataResponse>()
                .ForMember(
                    dest => dest.ParentContainer,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dest => dest.Ep2Extensions,
                    opt => opt.Ignore()
                );
        }

    }
}
