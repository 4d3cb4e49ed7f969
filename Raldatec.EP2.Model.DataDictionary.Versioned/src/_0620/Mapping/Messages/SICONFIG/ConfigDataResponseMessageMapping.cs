/*
 * Registers AutoMapper maps in both directions between the 0620 SICONFIG config data response, a
 * wrapper message holding an inner ConfigDataResponse, and the unversioned ConfigDataResponse.
 * Reading a message flattens it: each listed field is taken from the inner object. Writing goes
 * through two maps: the wrapper's inner object is built from the same unversioned source by the
 * second nested map. CreateMap must run on the configuration before the mapper is built.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SICONFIG
{
	public static class ConfigDataResponseMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Each member is named explicitly because the source values sit one level down, under
			// the inner ConfigDataResponse, not on the wrapper itself.
			mapperCfg.CreateMap<_0620.Messages.SICONFIG.ConfigDataResponseMessage, DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse>()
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


			// MapFrom(src => src) hands the whole unversioned object to the nested map below.
			// ParentContainer and Ep2Extensions are ignored, so they stay at their defaults.
			mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse, _0620.Messages.SICONFIG.ConfigDataResponseMessage>()
				.ForMember(dest => dest.ParentContainer, opt => { opt.Ignore(); })
				.ForMember(dest => dest.Ep2Extensions, opt => { opt.Ignore(); })
				.ForMember(dest => dest.ConfigDataResponse, opt => opt.MapFrom(src => src));


			// Members other than the two ignored ones are matched by name.
			mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse, _0620.Messages.SICONFIG.ConfigDataResponse>()
				.ForMember(dest => dest.ParentContainer, opt => { opt.Ignore(); })
				.ForMember(dest => dest.Ep2Extensions, opt => { opt.Ignore(); })
				;

		}
	}
}
