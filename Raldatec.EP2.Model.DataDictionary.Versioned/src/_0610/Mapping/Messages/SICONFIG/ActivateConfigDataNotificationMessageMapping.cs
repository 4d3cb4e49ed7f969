/*
 * Registers AutoMapper maps in both directions between the 0610 ActivateConfigDataNotification
 * message wrapper and the unversioned notification. Going to the unversioned type lifts SCId,
 * TerminalId and MessageNumber out of the wrapper's nested payload. Going back, the whole
 * unversioned object is mapped into that nested payload through a second, payload-level map.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Mapper for ActivateConfigDataNotificationMessage using AutoMapper
    /// </summary>    
    public static class ActivateConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Only adds maps to the given expression, so it must run before a mapper configuration is
        /// built from it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0610.Messages.SICONFIG.ActivateConfigDataNotificationMessage, Unversioned.Messages.SICONFIG.ActivateConfigDataNotification>()
                //Top level remappings
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber));

            // MapFrom(src => src) sends the entire unversioned object into the nested payload,
            // which relies on the payload map registered below.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ActivateConfigDataNotification, _0610.Messages.SICONFIG.ActivateConfigDataNotificationMessage>()
                //Ignore members that are not present in the Unversioned model
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                //Top level remappings
                .ForMember(dest => dest.ActivateConfigDataNotification, opt => opt.MapFrom(src => src));

            // Without this map the wrapper map above has no way to build its nested payload.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ActivateConfigDataNotification, _0610.Messages.SICONFIG.ActivateConfigDataNotification>()
                //Ignore members that are not present in the Unversioned model
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
