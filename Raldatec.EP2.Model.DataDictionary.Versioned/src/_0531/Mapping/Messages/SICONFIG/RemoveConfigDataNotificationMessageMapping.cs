/*
 * Registers AutoMapper maps that move a remove-config-data notification between its versioned
 * message envelope and the unversioned model, in both directions. The envelope-to-model map copies
 * RemoveConfigData, SCId, TerminalId and MessageNumber out of the nested
 * RemoveConfigDataNotification body. The model-to-envelope map places the whole unversioned object
 * into that body, and AutoMapper converts it through the third map.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG;
using RemoveConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataNotification;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG
{
    public static class RemoveConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg
                    .CreateMap<RemoveConfigDataNotificationMessage, RemoveConfigDataNotification>()
                    .ForMember(dst => dst.RemoveConfigData,
                        opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                    .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.SCId))
                    .ForMember(dst => dst.TerminalId,
                        opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                    .ForMember(dst => dst.MessageNumber,
                        opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));
            // Because ParentContainer is ignored, an envelope built here is not attached to any
            // container.
            mapperCfg
                    .CreateMap<RemoveConfigDataNotification, RemoveConfigDataNotificationMessage>()
                    .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                    .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(dest => dest.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));
            // Members of the versioned body are filled by matching names on the unversioned
            // object. ParentContainer and Ep2Extensions are ignored, so neither is set and
            // validation does not report them as unmapped.
            mapperCfg
                    .CreateMap<RemoveConfigDataNotification, Versioned._0531.Messages.SICONFIG.RemoveConfigDataNotification>()
                    .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                    .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
