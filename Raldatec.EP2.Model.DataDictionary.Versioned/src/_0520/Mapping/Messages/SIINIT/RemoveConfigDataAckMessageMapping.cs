/*
 * Registers AutoMapper maps in both directions between the versioned RemoveConfigDataAckMessage
 * wrapper and the unversioned RemoveConfigDataAck. Reading flattens the ack fields out of the
 * wrapper's nested body. Writing hands the whole unversioned object to that nested body, which
 * relies on the third map in this method.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SIINIT
{
  using System.Linq.Expressions;
  using AutoMapper;
  using AutoMapper.Configuration;
  using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

  using UnversionedSIINIT = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
  using VersionedMessages = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.SIINIT;

  public static class RemoveConfigDataAckMessageMapping
  {
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      // The three ack fields sit on the nested RemoveConfigDataAck rather than on the wrapper, so
      // each one is pulled up from there explicitly.
      mapperCfg.CreateMap<VersionedMessages.RemoveConfigDataAckMessage, UnversionedSIINIT.RemoveConfigDataAck>()
        .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.AcquirerId))
        .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
        .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));
      
      // Ep2Extensions and ParentContainer are ignored, so they keep the destination's default
      // values; the nested body is built from the entire source object.
      mapperCfg.CreateMap<UnversionedSIINIT.RemoveConfigDataAck, VersionedMessages.RemoveConfigDataAckMessage>()
        .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
        .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
        .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));

      // Fills the nested body by matching member names, again skipping Ep2Extensions and
      // ParentContainer.
      mapperCfg.CreateMap<UnversionedSIINIT.RemoveConfigDataAck, VersionedMessages.RemoveConfigDataAck>()
        .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
        .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
    }
  }
}
