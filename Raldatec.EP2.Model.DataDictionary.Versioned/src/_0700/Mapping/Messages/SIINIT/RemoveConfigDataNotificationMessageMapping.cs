using System;

using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary;

using UnVersioned_Messages_SIINIT = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

using Versioned_Messages_SIINIT = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SIINIT;
using Versioned_Container = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Same shape as the acknowledgement mapping, plus the RemoveConfigData payload. When building
    /// the versioned form, the whole unversioned object is mapped into the inner
    /// RemoveConfigDataNotification member. That relies on the third map, from unversioned to the
    /// inner versioned type, being registered in this same configuration. Without it AutoMapper has
    /// no map for that member. ParentContainer and Ep2Extensions are ignored on both the wrapper
    /// and the inner type, so they are left unset rather than filled by name matching.
    /// RemoveConfigData is passed through MapFrom, so its element type needs its own registered map
    /// if it differs between the two forms.
    /// </summary>
    public static class RemoveConfigDataNotificationMessageMapping
    {
        /// <summary>
        /// This method initializes all COnfiguration settings which are relevant for mapping the EP2-Contents between V0700 and UnVersioned
        /// </summary>
        /// <param name="mapperCfg">The Configuration Expression that needs to be extended with the Object Mappings. 
        /// Make sure that the desired Converter (Versioned or Unversioned) is set a source Object parameter </param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // [Versioned] ==> [Unversioned]
            mapperCfg.CreateMap<Versioned_Messages_SIINIT.RemoveConfigDataNotificationMessage, UnVersioned_Messages_SIINIT.RemoveConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.RemoveConfigData, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.RemoveConfigData))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataNotification.MessageNumber));

            // [Unversioned] ==> [Versioned]
            mapperCfg.CreateMap<UnVersioned_Messages_SIINIT.RemoveConfigDataNotification, Versioned_Messages_SIINIT.RemoveConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataNotification, opt => opt.MapFrom(src => src));

            // [Unversioned] ==> [Versioned]
            mapperCfg.CreateMap<UnVersioned_Messages_SIINIT.RemoveConfigDataNotification, Versioned_Messages_SIINIT.RemoveConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }

    }
}
