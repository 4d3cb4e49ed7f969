/*
 * Registers AutoMapper maps in both directions between the 0501 SIINIT remove-config-data
 * acknowledgement message and the flat unversioned RemoveConfigDataAck. In the versioned message,
 * the acquirer ID, terminal ID and message number sit in a nested RemoveConfigDataAck. Reading
 * lifts those fields out of it, and writing passes the whole unversioned object to that nested
 * member for the third map to convert.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SIINIT
{
    public static class RemoveConfigDataAckMessageMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0501.Messages.SIINIT.RemoveConfigDataAckMessage, Unversioned.Messages.SIINIT.RemoveConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));

            // Ep2Extensions and ParentContainer have no source in the unversioned type, so they
            // are ignored and left unset rather than reported as unmapped.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataAck, Versioned._0501.Messages.SIINIT.RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));

            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataAck, Versioned._0501.Messages.SIINIT.RemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
