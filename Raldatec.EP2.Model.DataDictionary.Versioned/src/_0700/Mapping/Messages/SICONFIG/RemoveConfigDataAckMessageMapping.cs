/*
 * Registers three AutoMapper maps that convert between the version 0700 RemoveConfigDataAck
 * message wrapper and its flat unversioned form. Reading a wrapper copies SCId, TerminalId and
 * MessageNumber from its nested element onto the unversioned object. Writing rebuilds the wrapper
 * by passing that same unversioned object into its nested element through the third map, so all
 * three maps must be registered on one configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using RemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG.RemoveConfigDataAck;
using RemoveConfigDataAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG.RemoveConfigDataAckMessage;
using RemoveConfigDataAckUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.RemoveConfigDataAck;
using Ep2ExtensionElement = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2ExtensionElement;
using Ep2Container = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SICONFIG
{
    public static class RemoveConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each listed value is read through the wrapper's nested RemoveConfigDataAck property
            // rather than from the wrapper itself.
            mapperCfg.CreateMap<RemoveConfigDataAckMessage, RemoveConfigDataAckUnversioned>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));

            // The wrapper's extensions and parent container are ignored, so the mapper does not
            // set them, and the inner element is built from the whole source object.
            mapperCfg.CreateMap<RemoveConfigDataAckUnversioned, RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));

            // Members not listed here are matched by name on the unversioned source, and
            // extensions and parent container stay unmapped.
            mapperCfg.CreateMap<RemoveConfigDataAckUnversioned, RemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
