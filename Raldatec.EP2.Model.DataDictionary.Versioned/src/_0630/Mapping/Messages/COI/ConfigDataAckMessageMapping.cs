/*
 * Registers AutoMapper maps between the unversioned COI ConfigDataAck and the 0630 versioned
 * types, in both directions. Going to the versioned message, the whole unversioned object becomes
 * the message's nested ConfigDataAck, using the second map for that inner conversion. Going back,
 * three fields are lifted out of that nested object. ParentContainer and Ep2Extensions are ignored
 * on the versioned targets, so they keep their defaults.
 */
using System.Linq;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.COI
{
    /// <summary>
    /// Static holder for the ConfigDataAck map registrations, with no state of its own.
    /// </summary>
    public static class ConfigDataAckMessageMapping
    {
        /// <summary>
        /// Adds the three maps to the given configuration, so it must run before that configuration
        /// builds a mapper. Without the second map, the nested MapFrom(y =&gt; y) on the message
        /// has no type map to use for the inner ConfigDataAck. The reverse map reads MessageNumber,
        /// SCId and AcquirerId through src.ConfigDataAck.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            /*
             * Map from unversioned ConfigDataAck to versioned ConfigDataAckMessage
             */
            mapperCfg.CreateMap
                <Unversioned.Messages.COI.ConfigDataAck,
                    ConfigDataAckMessage
                >()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigDataAck, opt => opt.MapFrom(y => y))
                ;


            /*
             * Map from unversioned ConfigDataAck to versioned version of ConfigDataAck
             */
            mapperCfg.CreateMap
                <Unversioned.Messages.COI.ConfigDataAck,
                    _0630.Messages.COI.ConfigDataAck
                >()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;

            /*
             * Map from versioned ConfigDataAckMessage to unversioned ConfigDataAck
             */
            mapperCfg.CreateMap
                <ConfigDataAckMessage,
                Unversioned.Messages.COI.ConfigDataAck
                >()
                .ForMember(dst => dst.MessageNumber,
                            opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber)
                          )
                .ForMember(dst => dst.SCId,
                            opt => opt.MapFrom(src => src.ConfigDataAck.SCId)
                          )
                .ForMember(dst => dst.AcquirerId,
                            opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId)
                          )
                ;
        }
    }
}
