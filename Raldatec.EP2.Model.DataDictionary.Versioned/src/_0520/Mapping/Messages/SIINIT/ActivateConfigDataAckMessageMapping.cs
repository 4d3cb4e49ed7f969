using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;
using ActivateConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SIINIT
{
    /// <summary>
    /// Registers both directions between the 0520 acknowledgement and the unversioned model on the
    /// given configuration.
    /// </summary>
    public static class ActivateConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Reading direction: the identifiers sit inside the wrapped body, so each is pulled
            // out explicitly rather than flattened by name.
            mapperCfg.CreateMap<ActivateConfigDataAckMessage, ActivateConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.AcquirerId))
                // Acquirer is not versioned, so it does not need any specific mapping

                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                // TerminalId is not versioned, so it does not need any specific mapping

                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber));
                // MessageNumber is not versioned, so it does not need any specific mapping

            mapperCfg.CreateMap<ActivateConfigDataAck, ActivateConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src));

            // The unversioned type maps onto the nested 0520 body, so the wrapper map above can
            // fill its ActivateConfigDataAck member from the whole source. Same-named members map
            // by convention; only the extension and container links are skipped.
            mapperCfg.CreateMap<ActivateConfigDataAck, 
                                       _0520.Messages.SIINIT.ActivateConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
