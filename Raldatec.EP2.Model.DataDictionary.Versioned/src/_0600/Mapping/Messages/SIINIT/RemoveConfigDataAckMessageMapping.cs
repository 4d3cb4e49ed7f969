
/*
 * Registers AutoMapper maps that convert the 0600 remove-config-data acknowledgement both ways. In
 * the versioned message the fields sit in a nested RemoveConfigDataAck, while the unversioned form
 * holds them flat. A third map covers the nested type itself.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SIINIT
{
    public static class RemoveConfigDataAckMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0600.Messages.SIINIT.RemoveConfigDataAckMessage, Unversioned.Messages.SIINIT.RemoveConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => { opt.MapFrom(src => src.RemoveConfigDataAck.AcquirerId); })
                .ForMember(dst => dst.TerminalId, opt => { opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId); })
                .ForMember(dst => dst.MessageNumber, opt => { opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber); });
            // Writing back maps the whole flat object into the nested property, which needs the
            // map registered next; extensions and parent container stay unset.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataAck, Versioned._0600.Messages.SIINIT.RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));
            // Members of the nested ack not ignored here are filled by matching names.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataAck, _0600.Messages.SIINIT.RemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
