/*
 * Registers two-way AutoMapper maps between the 0710 versioned
 * ActivateConfigDataNotificationMessage wrapper and the flat unversioned
 * ActivateConfigDataNotification. Reading flattens the wrapper's nested notification into the flat
 * model. Writing copies the flat model into that nested notification through the third map, so all
 * three maps must be registered on the same configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;
using DataDictionary710Messages = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each of the three flat fields is read from the wrapper's nested
            // ActivateConfigDataNotification, not from the wrapper itself.
            mapperCfg.CreateMap<DataDictionary710Messages.ActivateConfigDataNotificationMessage, ActivateConfigDataNotification>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom<long>(src => src.ActivateConfigDataNotification.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom<string>(src => src.ActivateConfigDataNotification.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom<short>(src => src.ActivateConfigDataNotification.MessageNumber));

            // ParentContainer and Ep2Extensions have no counterpart in the flat model. Ignoring
            // them keeps configuration validation from reporting them as unmapped.
            mapperCfg.CreateMap<ActivateConfigDataNotification, DataDictionary710Messages.ActivateConfigDataNotificationMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataNotification, opt => opt.MapFrom<ActivateConfigDataNotification>(src => src));

            mapperCfg.CreateMap<ActivateConfigDataNotification, DataDictionary710Messages.ActivateConfigDataNotification>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
