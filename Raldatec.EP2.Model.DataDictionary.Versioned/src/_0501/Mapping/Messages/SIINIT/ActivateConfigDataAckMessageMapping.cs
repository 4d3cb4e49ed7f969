/*
 * Registers AutoMapper maps that convert the SIINIT activate-config acknowledgement between its
 * unversioned model and the 0501 message wrapper, which holds a nested versioned copy. Callers
 * pass one shared configuration expression, and the second map relies on the third to build that
 * nested copy.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Reading direction: acquirer, terminal and message number are taken from the nested
            // inner object, not from the wrapper.
            mapperCfg.CreateMap<ActivateConfigDataAckMessage, ActivateConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber))
            ;

            // The whole unversioned object feeds the inner property, so AutoMapper converts it
            // with the map registered below; the wrapper's extensions and parent stay unset.
            mapperCfg.CreateMap<ActivateConfigDataAck, ActivateConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src))
            ;

            // The destination here is the versioned inner type, written by full path because the
            // alias above names the unversioned one.
            mapperCfg.CreateMap<ActivateConfigDataAck, _0501.Messages.SIINIT.ActivateConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
