/*
 * Registers the same three-map pattern for ActivateConfigDataNotification. One map reads the 0720
 * message wrapper into the unversioned notification through its nested element. Another writes the
 * unversioned notification back into a new wrapper. A third builds the nested 0720 element that
 * the wrapper map needs. The two outbound maps depend on each other, so both must be added to the
 * same MapperConfigurationExpression before the configuration is built.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SICONFIG
{
    public static class ActivateConfigDataNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {

            // SCId, TerminalId and MessageNumber come only from the nested
            // ActivateConfigDataNotification element; nothing else on the wrapper is read.
            mapperCfg.CreateMap<_0720.Messages.SICONFIG.ActivateConfigDataNotificationMessage, Unversioned.Messages.SICONFIG.ActivateConfigDataNotification>()
                .ForMember(dst => dst.SCId, opt =>
                {
                    opt.MapFrom(src => src.ActivateConfigDataNotification.SCId);
                })
                .ForMember(dst => dst.TerminalId, opt =>
                {
                    opt.MapFrom(src => src.ActivateConfigDataNotification.TerminalId);
                })
                .ForMember(dst => dst.MessageNumber, opt =>
                {
                    opt.MapFrom(src => src.ActivateConfigDataNotification.MessageNumber);
                });

            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ActivateConfigDataNotification, _0720.Messages.SICONFIG.ActivateConfigDataNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ActivateConfigDataNotification, opt =>
                {
                    // Mapping the source onto itself delegates the nested element to the map
                    // registered next, so the flat fields end up inside it.
                    opt.MapFrom(src => src);
                });

            // ParentContainer and Ep2Extensions are skipped here as on the wrapper, so neither is
            // filled from the unversioned side.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ActivateConfigDataNotification, _0720.Messages.SICONFIG.ActivateConfigDataNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
