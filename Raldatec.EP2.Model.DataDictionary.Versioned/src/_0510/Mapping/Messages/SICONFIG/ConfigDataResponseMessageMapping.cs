/*
 * Registers AutoMapper maps that convert between the 0510 versioned ConfigDataResponseMessage,
 * which wraps its data in a nested ConfigDataResponse, and the flat unversioned
 * ConfigDataResponse. The first map flattens the nested members onto the unversioned object. The
 * second and third maps wrap the unversioned object back into the message: the second hands the
 * whole source to the third to fill the nested part.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG;
using UnversionedConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SICONFIG
{
	public static class ConfigDataResponseMessageMapping
	{
		/// <summary>
		/// Create the mapping for ConfigDataResponseMessage class
		/// </summary>
		/// <param name="mapperCfg">The mapping configuration to which this mapping will be added</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Each listed member is read one level down, from src.ConfigDataResponse, because the
			// unversioned type has no wrapper; this flattens the message.
			mapperCfg.CreateMap<ConfigDataResponseMessage, UnversionedConfigDataResponse>()
				.ForMember(dest => dest.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData))
				.ForMember(dest => dest.CardProfileTableData, opt => opt.MapFrom(src => src.ConfigDataResponse.CardProfileTableData))
				.ForMember(dest => dest.CertificationAuthData, opt => opt.MapFrom(src => src.ConfigDataResponse.CertificationAuthData))
				.ForMember(dest => dest.ListOfAids, opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids))
				.ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataResponse.SCId))
				.ForMember(dest => dest.TerminalApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigData))
				.ForMember(dest => dest.TerminalApplicationConfigDataECommerce, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigDataECommerce))
				.ForMember(dest => dest.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData))
				.ForMember(dest => dest.TerminalContactlessApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalContactlessApplicationConfigData))
				.ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalId))
				.ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber))
			;
			
			// ParentContainer and Ep2Extensions have no unversioned counterpart, so they are
			// ignored rather than left unmapped; the whole source object becomes the source for
			// the nested ConfigDataResponse.
			mapperCfg.CreateMap<UnversionedConfigDataResponse, ConfigDataResponseMessage>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dest => dest.ConfigDataResponse, opt => opt.MapFrom(src => src))
			; 
			// Needed by the MapFrom(src => src) above; members not ignored here map by matching
			// names.
			mapperCfg.CreateMap<UnversionedConfigDataResponse, ConfigDataResponse>()
				.ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
				.ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
			;
		}
	}
}
