/*
 * Registers AutoMapper maps between the 0610 SIINIT config-data acknowledgement, which nests its
 * fields in an inner ConfigDataAck, and the flat unversioned ConfigDataAck. Inbound maps lift
 * three fields out of the inner object, and outbound maps wrap the flat object back into it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SIINIT
{
	public static class ConfigDataAckMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
            #region Versioned To Unversioned

            // Each field is read through the inner ConfigDataAck; AutoMapper's MapFrom expressions
            // yield defaults rather than throwing if that inner object is null.
            mapperCfg.CreateMap<Versioned._0610.Messages.SIINIT.ConfigDataAckMessage, Unversioned.Messages.SIINIT.ConfigDataAck>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataAck.AcquirerId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
            ;

            #endregion Versioned To Unversioned

            #region Unversioned To Versioned

            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataAck, Versioned._0610.Messages.SIINIT.ConfigDataAckMessage>()
            .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
            .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
            .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src))
            ;

            // ForPath on these top-level members ignores them just as ForMember does in the outer
            // map, leaving their default values.
            mapperCfg.CreateMap<Unversioned.Messages.SIINIT.ConfigDataAck, Versioned._0610.Messages.SIINIT.ConfigDataAck>()
            .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
            .ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
            ;

            #endregion Unversioned To Versioned
        }
    }
}
