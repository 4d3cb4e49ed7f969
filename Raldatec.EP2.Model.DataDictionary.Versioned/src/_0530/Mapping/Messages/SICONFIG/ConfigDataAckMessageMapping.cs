/*
 * Registers AutoMapper maps between the 0530 versioned ConfigDataAck message types and the
 * unversioned ConfigDataAck model. Inbound, SCId, TerminalId and MessageNumber are read from the
 * wrapper's nested ConfigDataAck object and flattened onto the unversioned object. Outbound, the
 * whole unversioned object goes into the wrapper's inner ConfigDataAck property, and the third map
 * converts it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SICONFIG
{
  public static class ConfigDataAckMessageMapping
  {
    /// <summary>
    /// The three maps belong together because MapFrom(src =&gt; src) only works if the third map is
    /// also registered. Ep2Extensions and ParentContainer are ignored so they stay unset and
    /// configuration validation does not report them as unmapped.
    /// </summary>
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      // ConfigDataAckMessage -> ConfigDataAck
      mapperCfg.CreateMap<Versioned._0530.Messages.SICONFIG.ConfigDataAckMessage, Unversioned.Messages.SICONFIG.ConfigDataAck>()
        .ForMember(dest => dest.SCId,           opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
        .ForMember(dest => dest.TerminalId,     opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
        .ForMember(dest => dest.MessageNumber,  opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));
      // ConfigDataAck -> ConfigDataAckMessage
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataAck, Versioned._0530.Messages.SICONFIG.ConfigDataAckMessage>()
        .ForMember(dst => dst.Ep2Extensions,    opt => opt.Ignore())
        .ForMember(dst => dst.ParentContainer,  opt => opt.Ignore())
        .ForMember(dst => dst.ConfigDataAck,    opt => opt.MapFrom(src => src));
      // ConfigDataAck -> Versioned.Messages.ConfigDataAck
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ConfigDataAck, Versioned._0530.Messages.SICONFIG.ConfigDataAck>()
        .ForPath(dst => dst.Ep2Extensions,      opt => opt.Ignore())
        .ForPath(dst => dst.ParentContainer,    opt => opt.Ignore());
    }
  }
}
