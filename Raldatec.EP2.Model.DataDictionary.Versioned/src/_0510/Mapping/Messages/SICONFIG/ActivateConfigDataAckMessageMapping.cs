/*
 * Registers three AutoMapper maps for the SICONFIG activate-config acknowledgement. A message's
 * nested ActivateConfigDataAck is flattened into the unversioned ActivateConfigDataAck. An
 * unversioned object is wrapped back into a message. An unversioned object also maps to the
 * versioned body. CreateMap must run on the configuration expression before the mapper is built.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataAck;
using VersionedActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG.ActivateConfigDataAck;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SICONFIG
{
    public static class ActivateConfigDataAckMessageMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // SCId, TerminalId and MessageNumber are read one level down, from the message's
            // nested acknowledgement.
            mapperCfg.CreateMap<ActivateConfigDataAckMessage, ActivateConfigDataAck>()
                .ForMember(dest => dest.SCId,
                    opt => { opt.MapFrom(src => src.ActivateConfigDataAck.SCId); })
                .ForMember(dest => dest.TerminalId,
                    opt => { opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId); })
                .ForMember(dest => dest.MessageNumber,
                    opt => { opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber); });

            // Mapping the nested member from the whole source object makes AutoMapper use the map
            // registered below to build the body. Ignoring the two container members leaves them
            // unset on the new message.
            mapperCfg.CreateMap<ActivateConfigDataAck, ActivateConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataAck, opt => { opt.MapFrom(src => src); });

            // The body's other members are copied by matching names. Its extension and parent
            // links are left unset.
            mapperCfg.CreateMap<ActivateConfigDataAck, VersionedActivateConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
