/*
 * Registers the same three-way AutoMapper mapping for the SICONFIG activate-config notification.
 * The message's nested notification is flattened into the unversioned
 * ActivateConfigDataNotification. The unversioned object is wrapped into a message. The
 * unversioned object is converted into the versioned body. All three maps are needed for a round
 * trip, so CreateMap must be called before the mapper configuration is built.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ActivateConfigDataNotification;
using VersionedActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG.ActivateConfigDataNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SICONFIG
{
    public static class ActivateConfigDataNotificationMessageMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The identifiers come from the nested notification, not from the message itself.
            mapperCfg.CreateMap<ActivateConfigDataNotificationMessage, ActivateConfigDataNotification>()
                .ForMember(dst => dst.SCId,
                    opt => { opt.MapFrom(src => src.ActivateConfigDataNotification.SCId); })
                .ForMember(dst => dst.TerminalId,
                    opt => { opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId); })
                .ForMember(dst => dst.MessageNumber,
                    opt => { opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber); });

            // The whole source object becomes the nested notification through the map below.
            // ParentContainer and Ep2Extensions on the new message are left untouched.
            mapperCfg.CreateMap<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ActivateConfigDataNotification, opt => { opt.MapFrom(src => src); });

            // Members with matching names are copied. The container-related members stay at their
            // defaults.
            mapperCfg.CreateMap<ActivateConfigDataNotification, VersionedActivateConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());

        }
    }
}
