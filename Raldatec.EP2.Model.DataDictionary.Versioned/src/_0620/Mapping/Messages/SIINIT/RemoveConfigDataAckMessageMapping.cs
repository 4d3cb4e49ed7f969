/*
 * Registers AutoMapper maps between the flat unversioned RemoveConfigDataAck and the 0620 form,
 * where its fields sit in a nested RemoveConfigDataAck part of a wrapping message. Reading
 * flattens that part, and writing rebuilds the wrapper from the flat object.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using UnversionedMessages = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using VersionedMessages = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SIINIT;
using VersionedCommon = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SIINIT
{
  public static class RemoveConfigDataAckMessageMapping
  {
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
      // The three fields are read from the nested part, not from the wrapper itself.
      mapperCfg.CreateMap<VersionedMessages.RemoveConfigDataAckMessage, UnversionedMessages.RemoveConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber))
;
        
 mapperCfg.CreateMap<UnversionedMessages.RemoveConfigDataAck, VersionedMessages.RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataAck , opt => opt.MapFrom(src => src))
                
;
        
        // The inner part's other fields match the flat source by name; the two versioned-only
        // members are left unset.
        mapperCfg.CreateMap<UnversionedMessages.RemoveConfigDataAck, VersionedMessages.RemoveConfigDataAck>()
          .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
          .ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
;

    }
  }
}
