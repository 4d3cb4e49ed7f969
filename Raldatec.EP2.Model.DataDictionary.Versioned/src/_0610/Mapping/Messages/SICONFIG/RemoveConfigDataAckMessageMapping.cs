/*
 * Registers three AutoMapper maps that convert a remove-config-data acknowledgement between its
 * 0610 wire form and the version-independent model. Reading flattens the 0610 wrapper message into
 * the unversioned acknowledgement. Writing builds the wrapper and fills its nested acknowledgement
 * from the same unversioned object, which uses the third map. Call CreateMap on the configuration
 * before the mapper is built.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Ep2Container = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SICONFIG
{
  public static class RemoveConfigDataAckMessageMapping
  {
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      // The wrapper keeps the acknowledgement fields inside its nested RemoveConfigDataAck, so
      // each of the three ids is pulled up from that object.
      mapperCfg.CreateMap<_0610.Messages.SICONFIG.RemoveConfigDataAckMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataAck>()
        .ForMember(dest => dest.SCId,
          opt =>
          {
            opt.MapFrom(src => src.RemoveConfigDataAck.SCId);
          })
        .ForMember(dest => dest.TerminalId,
          opt =>
          {
            opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId);
          })
        .ForMember(dest => dest.MessageNumber,
          opt =>
          {
            opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber);
          });

      // Ep2Extensions and ParentContainer are ignored, so they keep their defaults and
      // configuration validation does not report them as unmapped.
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataAck, _0610.Messages.SICONFIG.RemoveConfigDataAckMessage>()
        .ForMember(dst => dst.Ep2Extensions,
          opt =>
          {
            opt.Ignore();
          })
        .ForMember(dst => dst.ParentContainer,
          opt =>
          {
            opt.Ignore();
          })
        .ForMember(dst => dst.RemoveConfigDataAck,
          opt =>
          {
            // Passing the whole source hands it to the next map, which turns it into the nested
            // 0610 acknowledgement.
            opt.MapFrom(src => src);
          });

      // Without this map, the nested member above would have no unversioned-to-0610 conversion.
      mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataAck, _0610.Messages.SICONFIG.RemoveConfigDataAck>()
        .ForPath(dst => dst.Ep2Extensions,
          opt =>
          {
            opt.Ignore();
          })
        .ForPath(dst => dst.ParentContainer,
          opt =>
          {
            opt.Ignore();
          });
    }
  }
}
