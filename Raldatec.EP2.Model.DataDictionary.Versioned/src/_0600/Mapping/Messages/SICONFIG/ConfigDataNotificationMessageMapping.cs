/*
 * Registers three AutoMapper maps for the ConfigDataNotification message between the versioned
 * wrapper, its nested body and the unversioned flat type. The flattening map reads every field
 * from the wrapper's nested body. The reverse map hands the whole flat object to that body, and
 * the third map fills the body from it. ParentContainer and Ep2Extensions are ignored on both
 * versioned targets, so they stay unset.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SICONFIG
{
	/// <summary>
	/// Generated for the message ConfigDataNotification; 
	/// Handles the configuration of the AutoMapper for mapping instances of the versioned and unversioned message data to each other.
	/// </summary>
	public static class ConfigDataNotificationMessageMapping
	{

	/// <summary>
	/// Creates the mapping between instances of the  / .
	/// </summary>
	/// <param name="mapperCfg">MapperConfigurationExpression</param>
	public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{

			// Versioned wrapper to flat: each of the five members is pulled from the nested
			// ConfigDataNotification body.
			mapperCfg.CreateMap<ConfigDataNotificationMessage, DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification>()
				.ForMember(dst => dst.SCId, opt => {
				opt.MapFrom(src => src.ConfigDataNotification.SCId);
				})
				.ForMember(dst => dst.MessageNumber, opt => {
				opt.MapFrom(src => src.ConfigDataNotification.MessageNumber);
				})
				.ForMember(dst => dst.TerminalConfigData, opt => {
				opt.MapFrom(src => src.ConfigDataNotification.TerminalConfigData);
				})
				.ForMember(dst => dst.AcquirerInitServerData, opt => {
				opt.MapFrom(src => src.ConfigDataNotification.AcquirerInitServerData);
				})
				.ForMember(dst => dst.TerminalId, opt => {
				opt.MapFrom(src => src.ConfigDataNotification.TerminalId);
				})
				;

			// Flat to wrapper: the whole source becomes the body, which is converted by the map
			// below.
			mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification, ConfigDataNotificationMessage>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dest => dest.ConfigDataNotification, opt => opt.MapFrom(src => src))
				;

			// Only same-named members are copied into the versioned body.
			mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification, ConfigDataNotification>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
				;
		}
	}
}
