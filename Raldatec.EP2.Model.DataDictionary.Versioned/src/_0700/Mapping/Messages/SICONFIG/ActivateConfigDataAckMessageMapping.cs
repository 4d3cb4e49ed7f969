/*
 * Registers AutoMapper maps that convert an acknowledgement between its unversioned form and the
 * version 0700 message wrapper, which holds a nested versioned acknowledgement. Reading a message
 * copies the nested fields up into the flat object. Writing one builds the nested object through
 * the third map, so all three maps must be registered on the same configuration before it is
 * built.
 */
using AutoMapper;
using AutoMapper.Configuration;

using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataAck;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SICONFIG
{
    public static class ActivateConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Message <-> ActivateConfigDataAck
            mapperCfg
                .CreateMap<ActivateConfigDataAckMessage, ActivateConfigDataAck>()
                    .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.SCId))
                    .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                    .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber))
                ;
            // Members are checked on the destination side, so every wrapper member must be mapped
            // or ignored. The nested acknowledgement is filled by mapping the whole source object
            // through the map below, while the extension and parent links stay unset.
            mapperCfg
                .CreateMap<ActivateConfigDataAck, ActivateConfigDataAckMessage>(MemberList.Destination)
                    .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                    .ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src));
            // ActivateConfigDataAck --> versioned ActivateConfigDataAck
            mapperCfg
                .CreateMap<ActivateConfigDataAck, Versioned._0700.Messages.SICONFIG.ActivateConfigDataAck>()
                    .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                    .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
