/*
 * Registers AutoMapper maps between the 0610 SIINIT activate-config-data notification, which keeps
 * its fields in an inner ActivateConfigDataNotification object, and the flat unversioned
 * notification. Fields are lifted out of the inner object on the way in. On the way out, the flat
 * object is wrapped back into the inner object using the second map registered here.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SIINIT
{
	public static class ActivateConfigDataNotificationMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
            #region Versioned To Unversioned

            // The three fields come from the inner object, not the outer message; any other
            // destination members rely on AutoMapper's name matching.
            mapperCfg.CreateMap<Versioned._0610.Messages.SIINIT.ActivateConfigDataNotificationMessage, Unversioned.Messages.SIINIT.ActivateConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber))
            ;

            #endregion Versioned To Unversioned

            #region Unversioned To Versioned

            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ActivateConfigDataNotification, Versioned._0610.Messages.SIINIT.ActivateConfigDataNotificationMessage>()
            .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
            .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
            .ForMember(dst => dst.ActivateConfigDataNotification, opt => opt.MapFrom(src => src))
            ;

            // ParentContainer and Ep2Extensions keep their defaults; the remaining members are
            // filled by matching names on the flat notification.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ActivateConfigDataNotification, Versioned._0610.Messages.SIINIT.ActivateConfigDataNotification>()
            .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
            .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
            ;

            #endregion Unversioned To Versioned
        }
    }
}
