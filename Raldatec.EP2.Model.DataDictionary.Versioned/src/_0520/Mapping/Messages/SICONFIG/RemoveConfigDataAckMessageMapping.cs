/*
 * Registers AutoMapper maps that convert a remove-config-data acknowledgement between its
 * unversioned form and the 0520 versioned message, which carries its payload in a nested
 * RemoveConfigDataAck object. Going to the unversioned form, the three fields are read out of that
 * nested object. Going back, the flat source becomes the nested object. Extension and
 * parent-container members are left unset on both versioned targets.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SICONFIG;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SICONFIG
{
  public static class RemoveConfigDataAckMessageMapping
  {
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      mapperCfg.CreateMap<Versioned._0520.Messages.SICONFIG.RemoveConfigDataAckMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataAck > ()
        .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.SCId))
        .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
        .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));
      // Mapping the whole source into RemoveConfigDataAck only works if the map on the next
      // statement is also registered in the same configuration.
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Versioned._0520.Messages.SICONFIG.RemoveConfigDataAckMessage > ()
        .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
        .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
        .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));
      // Members not listed here map by matching names, so SCId, TerminalId and MessageNumber are
      // copied directly.
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Versioned._0520.Messages.SICONFIG.RemoveConfigDataAck > ()
        .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
        .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
    }
  }
}
