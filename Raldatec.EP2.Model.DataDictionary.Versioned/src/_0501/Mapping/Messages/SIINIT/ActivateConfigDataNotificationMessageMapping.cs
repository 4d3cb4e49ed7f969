/*
 * Registers AutoMapper maps that carry the SIINIT activate-config notification between its
 * unversioned model and the 0501 message wrapper, which nests a versioned copy of the same
 * notification. All three maps go into the caller's configuration expression, and building a
 * wrapper depends on the last map to produce its inner object.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;
using ActivateConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Unwraps a received message: the three identity fields are copied from the nested
            // notification object, not from the wrapper.
            mapperCfg.CreateMap<ActivateConfigDataNotificationMessage, ActivateConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber))
            ;

            // Wraps an unversioned notification: the source itself becomes the inner property,
            // converted through the map below, while parent container and extensions are not
            // filled.
            mapperCfg.CreateMap<ActivateConfigDataNotification, ActivateConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataNotification, opt => opt.MapFrom(src => src))
            ;

            // Targets the versioned inner type by full name, since the alias refers to the
            // unversioned class; parent and extensions are left out here too.
            mapperCfg.CreateMap<ActivateConfigDataNotification, _0501.Messages.SIINIT.ActivateConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
            ;
        }
    }
}
