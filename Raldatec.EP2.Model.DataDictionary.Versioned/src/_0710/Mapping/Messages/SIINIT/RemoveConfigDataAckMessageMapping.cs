/*
 * Registers AutoMapper maps that convert a remove-config-data acknowledgement between its
 * unversioned form and the versioned message, which wraps the same fields in a nested body.
 * Reading flattens the body onto the unversioned type, and writing rebuilds the wrapper and fills
 * its body through the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;

using UnversionedRemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.RemoveConfigDataAck;
using VersionedRemoveConfigDataAck = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT.RemoveConfigDataAck;
using VersionedRemoveConfigDataAckMessage = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SIINIT.RemoveConfigDataAckMessage;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SIINIT
{
    public static class RemoveConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<VersionedRemoveConfigDataAckMessage, UnversionedRemoveConfigDataAck>()
                // only copy fields from DDF contained in Body, DDF-Level not supported by Mapping
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));

            mapperCfg.CreateMap<UnversionedRemoveConfigDataAck, VersionedRemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));

            // This body map skips the same two members, here through ForPath.
            mapperCfg.CreateMap<UnversionedRemoveConfigDataAck, VersionedRemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
