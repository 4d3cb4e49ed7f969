/*
 * Registers AutoMapper maps that convert the 0710 reset-terminal acknowledgement between the flat
 * unversioned type and its versioned form, a message wrapper holding a nested inner element.
 * Inbound, the wrapper is flattened by reading the inner element's fields. Outbound, the wrapper
 * is built by mapping the whole unversioned object onto its inner element through the third map.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using AutoMapper;
using AutoMapper.Configuration;

using UnversionedTypes = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SICONFIG
{
    public static class ResetTerminalAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // AutoMapper evaluates these MapFrom expressions null-safely, so a wrapper without an
            // inner element yields default values.
            mapperCfg.CreateMap<_0710.Messages.SICONFIG.ResetTerminalAckMessage,
                                UnversionedTypes.ResetTerminalAck>()
                .ForMember(dest => dest.SCId,
                           opt => opt.MapFrom(src => src.ResetTerminalAck.SCId))
                .ForMember(dest => dest.TerminalId,
                           opt => opt.MapFrom(src => src.ResetTerminalAck.TerminalId))
                .ForMember(dest => dest.MessageNumber,
                           opt => opt.MapFrom(src => src.ResetTerminalAck.MessageNumber))
            ;
            // Mapping the source itself onto ResetTerminalAck needs the
            // unversioned-to-inner-element map registered below in the same configuration.
            mapperCfg.CreateMap<UnversionedTypes.ResetTerminalAck,
                                _0710.Messages.SICONFIG.ResetTerminalAckMessage>()
                .ForMember(dst => dst.Ep2Extensions,
                           opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer,
                           opt => opt.Ignore())
                .ForMember(dst => dst.ResetTerminalAck,
                           opt => opt.MapFrom(src => src));
            // Other members are matched by name, and the two container-level members stay unset.
            mapperCfg.CreateMap<UnversionedTypes.ResetTerminalAck,
                                _0710.Messages.SICONFIG.ResetTerminalAck>()
                .ForPath(dst => dst.Ep2Extensions,
                         opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer,
                         opt => opt.Ignore());
        }
    }
}
