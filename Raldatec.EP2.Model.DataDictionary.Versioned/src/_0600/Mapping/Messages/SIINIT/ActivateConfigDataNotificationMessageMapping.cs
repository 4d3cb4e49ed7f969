/*
 * Registers AutoMapper maps between the 0600 notification message, which nests its payload in an
 * ActivateConfigDataNotification property, and the flat unversioned
 * ActivateConfigDataNotification. The first map copies acquirer id, terminal id and message number
 * out of the nested object. The other two rebuild the nesting in the opposite direction, with the
 * wrapper map passing its inner object to the third map.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0600.Messages.SIINIT.ActivateConfigDataNotificationMessage, Unversioned.Messages.SIINIT.ActivateConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId,
                    opt =>
                    {
                        opt.MapFrom(src => src.ActivateConfigDataNotification.AcquirerId);
                    })
                .ForMember(dst => dst.TerminalId,
                    opt =>
                    {
                        opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId);
                    })
                .ForMember(dst => dst.MessageNumber,
                    opt =>
                    {
                        opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber);
                    });
            // ParentContainer and Ep2Extensions exist only on the versioned side, so they are
            // ignored to keep configuration validation from reporting them as unmapped.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ActivateConfigDataNotification, _0600.Messages.SIINIT.ActivateConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer,
                    opt =>
                    {
                        opt.Ignore();
                    })
                .ForMember(dst => dst.Ep2Extensions,
                    opt =>
                    {
                        opt.Ignore();
                    })
                .ForMember(dst => dst.ActivateConfigDataNotification, opt =>
                {
                    opt.MapFrom(src => src);
                });
            // Apart from the two ignored members, the inner object's properties are filled by
            // AutoMapper's same-name convention from the flat source.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ActivateConfigDataNotification, _0600.Messages.SIINIT.ActivateConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer,
                    opt =>
                    {
                        opt.Ignore();
                    })
                .ForMember(dst => dst.Ep2Extensions,
                    opt =>
                    {
                        opt.Ignore();
                    });
        }
    }
}
