/*
 * Registers the same three-way AutoMapper scheme for the 0620 SIINIT ConfigDataAck. The
 * ConfigDataAckMessage wrapper is flattened into the unversioned ConfigDataAck by reading
 * AcquirerId, TerminalId and MessageNumber from its nested ConfigDataAck. In the other direction,
 * the unversioned object fills that nested member through the third map. Ep2Extensions and
 * ParentContainer stay unset.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SIINIT
{
    using Messages = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages;
    public static class ConfigDataAckMessageMapping
    {
        /// <summary>
        /// The third map ignores members with ForPath rather than ForMember. For these top-level
        /// members it has the same effect, so the versioned ConfigDataAck keeps both unset.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Message -> Object
            mapperCfg.CreateMap<Messages.SIINIT.ConfigDataAckMessage, Unversioned.Messages.SIINIT.ConfigDataAck>()
                //Unmapped propeties in the destination
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));

            // Object -> Message
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataAck, Messages.SIINIT.ConfigDataAckMessage>()
                //Ignore extensions
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                //Nested message
                .ForMember(dst => dst.ConfigDataAck,
                    opt => opt.MapFrom(src => src));

            // Object -> Object (Unversioned to Versioned)
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataAck, Messages.SIINIT.ConfigDataAck>()
                //Ignore extensions
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
