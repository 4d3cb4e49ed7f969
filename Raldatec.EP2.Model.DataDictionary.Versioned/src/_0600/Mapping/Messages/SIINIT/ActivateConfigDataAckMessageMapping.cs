/*
 * Registers AutoMapper maps between the 0600 acknowledgement message, which wraps its data in an
 * inner ActivateConfigDataAck object, and the flat unversioned ActivateConfigDataAck. Reading
 * lifts the inner object's fields up one level. Writing builds the wrapper and fills its inner
 * object through the third map, so both writing maps must be registered together.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SIINIT
{
    public static class ActivateConfigDataAckMessageMapping
    {
        /// <summary>
        /// Only adds maps to the given configuration; they run only once a mapper is built from it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0600.Messages.SIINIT.ActivateConfigDataAckMessage, Unversioned.Messages.SIINIT.ActivateConfigDataAck>()
                .ForMember(dst => dst.AcquirerId,
                    opt =>
                    {
                        // AutoMapper evaluates expression mappings null-safely, so a wrapper
                        // without an inner object leaves these three fields at their defaults.
                        opt.MapFrom(src => src.ActivateConfigDataAck.AcquirerId);
                    })
                .ForMember(dst => dst.TerminalId,
                    opt =>
                    {
                        opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId);
                    })
                .ForMember(dst => dst.MessageNumber,
                    opt =>
                    {
                        opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber);
                    });
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ActivateConfigDataAck, _0600.Messages.SIINIT.ActivateConfigDataAckMessage>()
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
                .ForMember(dst => dst.ActivateConfigDataAck, opt =>
                {
                    // Passing the whole source object makes AutoMapper look up the
                    // unversioned-to-inner 0600 map below to build the nested object.
                    opt.MapFrom(src => src);
                });
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ActivateConfigDataAck, _0600.Messages.SIINIT.ActivateConfigDataAck>()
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
