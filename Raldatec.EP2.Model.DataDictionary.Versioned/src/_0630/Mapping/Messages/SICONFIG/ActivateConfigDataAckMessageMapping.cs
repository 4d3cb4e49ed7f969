/*
 * Registers the AutoMapper maps between the 0630 versioned ActivateConfigDataAck message types and
 * the unversioned ActivateConfigDataAck, in both directions. Toward the unversioned model, the
 * wrapper's inner ActivateConfigDataAck is flattened into SCId, TerminalId and MessageNumber. Back
 * toward 0630, the whole unversioned object becomes the wrapper's inner part, which uses the third
 * map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Versioned0630 = Raldatec.EP2.Model.DataDictionary.Versioned._0630;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SICONFIG
{
  public static class ActivateConfigDataAckMessageMapping
  {
    
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      mapperCfg.CreateMap<Versioned0630.Messages.SICONFIG.ActivateConfigDataAckMessage,
          Unversioned.Messages.SICONFIG.ActivateConfigDataAck>()
        .ForMember(dest => dest.SCId,opt=>opt.MapFrom(src =>src.ActivateConfigDataAck.SCId))
        .ForMember(dest => dest.TerminalId,opt=> opt.MapFrom(src =>src.ActivateConfigDataAck.TerminalId))
        .ForMember(dest => dest.MessageNumber,opt=>opt.MapFrom (src =>src.ActivateConfigDataAck.MessageNumber));
      

      // Ep2Extensions and ParentContainer have no unversioned source, so they are ignored and left
      // unset.
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ActivateConfigDataAck,
        Versioned0630.Messages.SICONFIG.ActivateConfigDataAckMessage>()
        .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
        .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
        .ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src));


      // Converts to the inner versioned type; members not named here are matched by name.
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ActivateConfigDataAck, Versioned0630.Messages.SICONFIG.ActivateConfigDataAck>()
        .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
        .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
    }
  }
}
