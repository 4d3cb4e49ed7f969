/*
 * Registers AutoMapper maps between the 0630 versioned SIINIT ConfigDataAckMessage and the
 * unversioned ConfigDataAck, following the same pattern: reading lifts three identifiers out of
 * the nested acknowledgement, and writing wraps the unversioned object.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using AutoMapper;
using AutoMapper.Configuration;
using VersionedMessages = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SIINIT
{
    public static class ConfigDataAckMessageMapping
    {
        #region Methods

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg
                .CreateMap<VersionedMessages.ConfigDataAckMessage, ConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));

            // The nested ConfigDataAck is mapped from the whole source object through the map
            // declared below.
            mapperCfg
                .CreateMap<ConfigDataAck, VersionedMessages.ConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src));

            // Maps the unversioned acknowledgement to its nested versioned type. Here the two
            // members are ignored with ForPath rather than ForMember.
            mapperCfg
                .CreateMap<ConfigDataAck, VersionedMessages.ConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }

        #endregion
    }
}
