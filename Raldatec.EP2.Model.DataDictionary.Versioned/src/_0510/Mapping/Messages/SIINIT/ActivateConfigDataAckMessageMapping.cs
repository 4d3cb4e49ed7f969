/*
 * Registers AutoMapper maps that convert an SIINIT activate-config-data acknowledgement between
 * the versioned 0510 wrapper and the flat unversioned type. The wrapper keeps its fields in a
 * nested ActivateConfigDataAck object. The reverse direction builds that nested object through the
 * third map, so all three maps belong on one configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataAckMessageMapping
    {
        /// <summary>
        /// Only adds maps to mapperCfg, so it must run before the configuration is built into a
        /// mapper.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT.ActivateConfigDataAckMessage,
                               Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck>()
                     .ForMember(dst => dst.AcquirerId, opt =>
                     {
                         // Flattening: each value is read from the nested object, not from members
                         // of the wrapper itself.
                         opt.MapFrom(src => src.ActivateConfigDataAck.AcquirerId);
                     })
                     .ForMember(dst => dst.TerminalId, opt =>
                     {
                         opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId);
                     })
                     .ForMember(dst => dst.MessageNumber, opt =>
                     {
                         opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber);
                     });

            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck,
                               Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT.ActivateConfigDataAckMessage>()
                     .ForMember(dst => dst.Ep2Extensions, opt =>
                     {
                         // Ignored members stay at their defaults and are not reported as unmapped
                         // when the configuration is validated.
                         opt.Ignore();
                     })
                     .ForMember(dst => dst.ParentContainer, opt =>
                     {
                         opt.Ignore();
                     })
                     .ForMember(dst => dst.ActivateConfigDataAck, opt =>
                     {
                         // Mapping the whole flat source into the nested member makes AutoMapper
                         // use the unversioned-to-versioned map registered next.
                         opt.MapFrom(src => src);
                     });

            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT.ActivateConfigDataAck,
                               Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SIINIT.ActivateConfigDataAck>()
                     .ForPath(dst => dst.Ep2Extensions, opt =>
                     {
                         // The nested type's other members are filled by name from the flat
                         // source.
                         opt.Ignore();
                     })
                     .ForPath(dst => dst.ParentContainer, opt =>
                     {
                         opt.Ignore();
                     });
        }
    }
}
