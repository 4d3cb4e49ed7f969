/*
 * Registers the AutoMapper maps that convert the 0630 acknowledgement wrapper message to and from
 * the unversioned RemoveConfigDataAck. Flattening reads the three identifiers from the nested
 * RemoveConfigDataAck object. The reverse direction rebuilds that nested object from the whole
 * unversioned instance by using the third map.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SIINIT
{
    public static class RemoveConfigDataAckMessageMapping
    {
        // map to/from unversioned types
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each flat field is read through the nested object; AutoMapper null-checks MapFrom
            // expressions, so a null nested object gives default values instead of throwing.
            mapperCfg.CreateMap<RemoveConfigDataAckMessage, Unversioned.Messages.SIINIT.RemoveConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber))
                ;

            // Ep2Extensions and ParentContainer have no unversioned counterpart, so they are
            // skipped. Passing the whole source to RemoveConfigDataAck makes AutoMapper look up a
            // map from the unversioned type to that member's type at mapping time.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataAck, RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src))
                ;

            // Members are copied by matching names, apart from the two ignored extension and
            // container properties.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.RemoveConfigDataAck, Versioned._0630.Messages.SIINIT.RemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
                ;

        }
    }
}
