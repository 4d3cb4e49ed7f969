/*
 * Registers AutoMapper maps between the unversioned ActivateConfigDataAck DTO and the 0530
 * versioned SIINIT types. Reading flattens the message wrapper's nested ActivateConfigDataAck into
 * the DTO. Writing builds the wrapper by handing the whole DTO to its nested member. A further map
 * copies the DTO onto the nested versioned type by matching member names. Ep2Extensions and
 * ParentContainer are ignored when writing, so those members are not filled from the DTO.
 */
using AutoMapper;
using AutoMapper.Configuration;


using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Versioned_SIINIT = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SIINIT;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;

using VersionedMessages = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataAckMessageMapping
    {
        /// <summary>
        /// Adds maps only, so it must run on the configuration expression before that expression is
        /// used to build a mapper configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned Message to Unversioned DTO
            mapperCfg.CreateMap<VersionedMessages.SIINIT.ActivateConfigDataAckMessage,
                                ActivateConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber))

                ;

            // Unversioned DTO to Versioned Message
            mapperCfg.CreateMap<ActivateConfigDataAck, VersionedMessages.SIINIT.ActivateConfigDataAckMessage>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src))

                ;

            // Apart from the two ignored paths, members are matched by name. A DTO member with no
            // same-named counterpart is not copied.
            mapperCfg.CreateMap<ActivateConfigDataAck, Versioned_SIINIT.ActivateConfigDataAck>()
                .ForPath(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dest => dest.ParentContainer, opt => opt.Ignore())
                ;
        }
    }
}
