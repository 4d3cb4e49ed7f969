using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SICONFIG
{
	/// <summary>
	/// Generated for the message ConfigDataAck; 
	/// Handles the configuration of the AutoMapper for mapping instances of the versioned and unversioned message data to each other.
	/// </summary>
	public static class ConfigDataAckMessageMapping
	{

	/// <summary>
	/// Creates the mapping between instances of the  / .
	/// </summary>
	/// <param name="mapperCfg">MapperConfigurationExpression</param>
	public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{

			// The versioned message wraps its fields in a nested ConfigDataAck body, so each field
			// is read from that body rather than from the message itself.
			mapperCfg.CreateMap<ConfigDataAckMessage, DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck>()
				.ForMember(dest => dest.SCId, opt => {
				opt.MapFrom(src => src.ConfigDataAck.SCId);
				})
				.ForMember(dest => dest.TerminalId, opt => {
				opt.MapFrom(src => src.ConfigDataAck.TerminalId);
				})
				.ForMember(dest => dest.MessageNumber, opt => {
				opt.MapFrom(src => src.ConfigDataAck.MessageNumber);
				})
				;

			// Mapping back sends the whole unversioned object into the nested body, which relies
			// on the body map below existing in the same configuration.
			mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck, ConfigDataAckMessage>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src))
				;

			// The body shares names with the unversioned type, so only the extension and parent
			// links need excluding; leaving them unset keeps configuration validation passing.
			mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck, ConfigDataAck>()
				.ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
				;
		}
	}
}
