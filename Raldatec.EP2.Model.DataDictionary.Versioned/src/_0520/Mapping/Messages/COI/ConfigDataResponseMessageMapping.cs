/*
 * Registers three AutoMapper maps for the COI config data response: unversioned object to the 0520
 * versioned object, unversioned object to the 0520 message container, and container back to the
 * unversioned object. The container map fills its ConfigDataResponse member from the whole source,
 * so it depends on the first map being registered on the same configuration. The reverse map reads
 * each field from the container's nested ConfigDataResponse and flattens it onto the unversioned
 * type.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Messages.COI;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.COI
{
	/// <summary>
	/// Auto generated mapping profile for COI.ConfigDataResponse
	/// </summary>
	public static class ConfigDataResponseMessageMapping
	{
		/// <summary>
		/// Generic create map for versioned onto unversioned objects
		/// </summary> 
		public static void CreateMap( MapperConfigurationExpression mapperCfg )
		{
			#region Main object
			// ParentContainer and Ep2Extensions are ignored because the unversioned type supplies
			// nothing for them. In the reverse map further down, DataRequestType is ignored, so it
			// is never taken from the container.
			mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, ConfigDataResponse>()
				.ForMember( x => x.ParentContainer, opt => opt.Ignore() )
				.ForMember( x => x.Ep2Extensions, opt => opt.Ignore() )
				.ForMember( x => x.AcquirerInitServerData, opt => opt.MapFrom( c => c.AcquirerInitServerData ) )
				.ForMember( x => x.TerminalConfigData, opt => opt.MapFrom( c => c.TerminalConfigData ) );

			// Map object to container
			mapperCfg.CreateMap<Unversioned.Messages.COI.ConfigDataResponse, ConfigDataResponseMessage>()
				.ForMember( x => x.ParentContainer, opt => opt.Ignore() )
				.ForMember( x => x.Ep2Extensions, opt => opt.Ignore() )
				.ForMember( x => x.ConfigDataResponse, opt => opt.MapFrom( c => c ) );
			// Map Container to object
			mapperCfg.CreateMap<ConfigDataResponseMessage, Unversioned.Messages.COI.ConfigDataResponse>()
				.ForMember( dst => dst.AcquirerId, opt => opt.MapFrom( src => src.ConfigDataResponse.AcquirerId ) )
				.ForMember( dst => dst.AcquirerInitServerData, opt => opt.MapFrom( src => src.ConfigDataResponse.AcquirerInitServerData ) )
				.ForMember( dst => dst.AdminData, opt => opt.MapFrom( src => src.ConfigDataResponse.AdminData ) )
				.ForMember( dst => dst.DataRequestType, opt => opt.Ignore() )
				.ForMember( dst => dst.ListOfAids, opt => opt.MapFrom( src => src.ConfigDataResponse.ListOfAids ) )
				.ForMember( dst => dst.MessageNumber, opt => opt.MapFrom( src => src.ConfigDataResponse.MessageNumber ) )
				.ForMember( dst => dst.SCId, opt => opt.MapFrom( src => src.ConfigDataResponse.SCId ) )
				.ForMember( dst => dst.TerminalConfigData, opt => opt.MapFrom( src => src.ConfigDataResponse.TerminalConfigData ) );
			#endregion

		}
	}
}
