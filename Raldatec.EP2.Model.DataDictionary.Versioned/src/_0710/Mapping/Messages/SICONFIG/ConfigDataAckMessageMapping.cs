/*
 * Registers three AutoMapper maps that convert between the unversioned ConfigDataAck and the
 * versioned 0710 ConfigDataAckMessage wrapper. Reading a message takes SCId, TerminalId and
 * MessageNumber out of the wrapper's inner ConfigDataAck. Writing one fills that inner object from
 * the whole unversioned object. These maps leave Ep2Extensions and ParentContainer unset.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.SICONFIG;
using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Mapping from and to unversioned messages of SICONFIG
    /// </summary>
    public static class ConfigDataAckMessageMapping
    {
        /// <summary>
        /// All three maps must be in the same configuration when the mapper is built. The second
        /// map fills the ConfigDataAck member by passing the whole unversioned object through the
        /// third map, so removing that map breaks unversioned-to-versioned mapping.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            /*Mapping From versioned to unversioned object */
            mapperCfg.CreateMap<ConfigDataAckMessage, ConfigDataAck>()
			.ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
			.ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
			.ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
			;

            /*Mapping from unversioned to versioned object */
            mapperCfg.CreateMap<ConfigDataAck, ConfigDataAckMessage>()
			.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
			.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
			.ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src=> src))

			;

            /*Mapping from unversioned to versioned inner object */
            mapperCfg.CreateMap<ConfigDataAck, _0710.Messages.SICONFIG.ConfigDataAck>()
			.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
			.ForPath(dst => dst.ParentContainer, opt => opt.Ignore())

			;

        }
    }
}
