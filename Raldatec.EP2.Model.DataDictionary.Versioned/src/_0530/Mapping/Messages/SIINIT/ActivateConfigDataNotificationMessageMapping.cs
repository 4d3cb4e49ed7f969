/*
 * Registers the read and write AutoMapper maps for the 0530 ActivateConfigDataNotification
 * message. When reading, the versioned wrapper's nested ActivateConfigDataNotification supplies
 * AcquirerId, TerminalId and MessageNumber to the unversioned DTO. When writing, the whole DTO is
 * passed as the source of that nested member. AutoMapper resolves that member with a map from the
 * DTO to the member's type. The last map supplies such a map for the versioned nested type.
 * Ep2Extensions and ParentContainer are ignored on both versioned targets, so the mapper does not
 * set them.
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
    public static class ActivateConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Adds maps to the supplied expression and returns nothing. The maps only take effect once
        /// a configuration is built from that expression.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned Message to Unversioned DTO
            mapperCfg.CreateMap<VersionedMessages.SIINIT.ActivateConfigDataNotificationMessage,
                                ActivateConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber))

                ;

            // Unversioned DTO to Versioned Message
            mapperCfg.CreateMap<ActivateConfigDataNotification, VersionedMessages.SIINIT.ActivateConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ActivateConfigDataNotification, opt => opt.MapFrom(src => src))

                ;

            // Besides the two ignored members, members are paired by identical name. This is the
            // map the wrapper's nested member can use when its type is this versioned class.
            mapperCfg.CreateMap<ActivateConfigDataNotification, Versioned_SIINIT.ActivateConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
