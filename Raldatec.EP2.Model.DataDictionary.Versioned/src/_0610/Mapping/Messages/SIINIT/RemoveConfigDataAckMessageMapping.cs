/*
 * Registers AutoMapper maps that convert the removal acknowledgement between its 0610 wrapped
 * message form and the unversioned flat form, in both directions. The wrapped form keeps its
 * fields inside a nested RemoveConfigDataAck member, so reading flattens that member and writing
 * rebuilds it from the whole flat object.
 */
#pragma warning disable 1591

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SIINIT
{
    using AutoMapper;
    
    
    public static class RemoveConfigDataAckMessageMapping
    {
        
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // Flattening reads acquirer, terminal and message number from the nested member rather
            // than from the wrapper itself.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SIINIT.RemoveConfigDataAckMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataAck>().ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.AcquirerId)).ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId)).ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));
            // The nested member is built from the entire flat source, which needs the map
            // registered on the next line; both ignored members stay unset.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataAck, Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SIINIT.RemoveConfigDataAckMessage>().ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore()).ForMember(dst => dst.ParentContainer, opt => opt.Ignore()).ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));
            // Inner map for that nested object, leaving its own extension and container links
            // unset.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataAck, Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.SIINIT.RemoveConfigDataAck>().ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore()).ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
#pragma warning restore 1591
