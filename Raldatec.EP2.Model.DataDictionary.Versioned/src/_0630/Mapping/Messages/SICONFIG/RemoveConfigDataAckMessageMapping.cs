/*
 * Registers AutoMapper maps that convert a remove-config-data acknowledgement between the
 * versioned wrapper message and the flat unversioned class. The wrapper keeps its fields in a
 * nested RemoveConfigDataAck object. Reading a message flattens those nested values. Writing one
 * builds the nested object from the whole flat source through the third map, so that map has to be
 * registered alongside the second.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UNVERSIONED = Raldatec.EP2.Model.DataDictionary.Unversioned;
using VERSIONED = Raldatec.EP2.Model.DataDictionary.Versioned._0630;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Provides the methods to configure the auto-mapping from the versioned
    /// messages to the unversioned message classes and vice versa.
    /// </summary>
    public static class RemoveConfigDataAckMessageMapping
    {
        /// <summary>
        /// Mapper configuration
        /// </summary>
        /// <param name="mapperCfg"></param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // SCId, TerminalId and MessageNumber are copied from the nested acknowledgement, not
            // from the wrapper itself.
            mapperCfg
                .CreateMap<VERSIONED.Messages.SICONFIG.RemoveConfigDataAckMessage, UNVERSIONED.Messages.SICONFIG.RemoveConfigDataAck>()
                .ForMember(
                    dest => dest.SCId,
                    opt => opt.MapFrom(src => src.RemoveConfigDataAck.SCId))
                .ForMember(
                    dest => dest.TerminalId,
                    opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                .ForMember(
                    dest => dest.MessageNumber,
                    opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber))
;
            
            // The whole flat source is handed to the nested member, so AutoMapper converts it with
            // the map registered below. Extension data and the parent link are not filled from the
            // flat class.
            mapperCfg
                .CreateMap<UNVERSIONED.Messages.SICONFIG.RemoveConfigDataAck, VERSIONED.Messages.SICONFIG.RemoveConfigDataAckMessage>()
                .ForMember(
                    dst => dst.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.RemoveConfigDataAck,
                    opt => opt.MapFrom(src => src))
;
            // Converts the flat acknowledgement into the nested versioned type, leaving its
            // extension data and parent link unmapped.
            mapperCfg
                .CreateMap<UNVERSIONED.Messages.SICONFIG.RemoveConfigDataAck, VERSIONED.Messages.SICONFIG.RemoveConfigDataAck>()
                .ForPath(
                    dst => dst.Ep2Extensions,
                    opt => opt.Ignore())
                .ForPath(
                    dst => dst.ParentContainer,
                    opt => opt.Ignore())
;
        }
    }
}
