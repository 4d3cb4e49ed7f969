/*
 * Registers three AutoMapper maps for the 0610 SIINIT ActivateConfigDataAck. The first flattens
 * the versioned wrapper message into the unversioned ack. The second builds the wrapper back from
 * an unversioned ack. The third creates the nested versioned ack that the second map relies on.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SIINIT;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataAckMessageMapping
        {
            public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
            {
                // All three fields, MessageNumber included, come from the nested ack inside the
                // wrapper.
                mapperCfg.CreateMap<ActivateConfigDataAckMessage, ActivateConfigDataAck>()
                    .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.AcquirerId))
                    .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                    .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber));

                // The nested ack is mapped from the whole source object, so AutoMapper resolves it
                // through the map registered below. The wrapper-only members are left unset.
                mapperCfg.CreateMap<ActivateConfigDataAck, ActivateConfigDataAckMessage>()
                    .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                    .ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src));
            
                // The destination is fully qualified because the alias at the top names the
                // unversioned type.
                mapperCfg.CreateMap<ActivateConfigDataAck, Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SIINIT.ActivateConfigDataAck>()
                    .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                    .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
            }
        }
    }
