/*
 * Registers AutoMapper maps between the unversioned ConfigDataAck and the versioned
 * ConfigDataAckMessage wrapper. The versioned-to-unversioned direction reads its three fields from
 * the nested ConfigDataAck. The reverse direction maps the whole unversioned object into that
 * nested member, which depends on the third map.
 */
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SIINIT;
using UnversionedSIINIT = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT
{
	public static class ConfigDataAckMessageMapping
	{
		public static void CreateMap( MapperConfigurationExpression mapperCfg )
		{
			mapperCfg.CreateMap<ConfigDataAckMessage, UnversionedSIINIT.ConfigDataAck>()
				.ForMember( dst => dst.AcquirerId, opt => opt.MapFrom( src => src.ConfigDataAck.AcquirerId ) )
				.ForMember( dst => dst.TerminalId, opt => opt.MapFrom( src => src.ConfigDataAck.TerminalId ) )
				.ForMember( dst => dst.MessageNumber, opt => opt.MapFrom( src => src.ConfigDataAck.MessageNumber ) );

			// Ep2Extensions and ParentContainer have no unversioned source, so they are ignored
			// and AutoMapper's configuration validation does not flag them as unmapped.
			mapperCfg.CreateMap<UnversionedSIINIT.ConfigDataAck, ConfigDataAckMessage>()
				.ForMember( dst => dst.Ep2Extensions, opt => opt.Ignore() )
				.ForMember( dst => dst.ParentContainer, opt => opt.Ignore() )
				.ForMember( dst => dst.ConfigDataAck, opt => opt.MapFrom( src => src ) );

			// The unqualified ConfigDataAck here is the versioned _0531 type, and this map is what
			// the MapFrom( src => src ) above uses to fill the wrapper's nested member.
			mapperCfg.CreateMap<UnversionedSIINIT.ConfigDataAck, ConfigDataAck>()
				.ForPath( dst => dst.Ep2Extensions, opt => opt.Ignore() )
				.ForPath( dst => dst.ParentContainer, opt => opt.Ignore() );
		}
	}
}
