/*
 * Registers AutoMapper maps between the versioned 0620 SIINIT
 * ActivateConfigDataNotificationMessage wrapper, its inner ActivateConfigDataNotification and the
 * unversioned ActivateConfigDataNotification object. Reading a message lifts AcquirerId,
 * TerminalId and MessageNumber out of the nested notification. Writing one copies the whole
 * unversioned object into that nested member through the third map. ParentContainer and
 * Ep2Extensions are left unset on the versioned side.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SIINIT
{
    using Messages = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages;
    public static class ActivateConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// Adds all three maps to the given configuration. The Object -&gt; Message map depends on
        /// the Unversioned-to-Versioned map added here, because mapping src into the nested member
        /// needs a map for that type pair.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Message -> Object
            mapperCfg.CreateMap<Messages.SIINIT.ActivateConfigDataNotificationMessage, Unversioned.Messages.SIINIT.ActivateConfigDataNotification>()
                //Unmapped propeties in the destination
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber));

            // Object -> Message
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ActivateConfigDataNotification, Messages.SIINIT.ActivateConfigDataNotificationMessage>()
                //Ignore extensions
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                //Nested message
                .ForMember(dst => dst.ActivateConfigDataNotification,
                    opt => opt.MapFrom(src => src));

            // Object -> Object (Unversioned to Versioned)
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ActivateConfigDataNotification, Messages.SIINIT.ActivateConfigDataNotification>()
                //Ignore extensions
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
