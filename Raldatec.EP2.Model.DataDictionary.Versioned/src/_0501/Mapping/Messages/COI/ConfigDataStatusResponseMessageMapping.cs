/*
 * Registers AutoMapper maps from the unversioned ConfigDataResponse to the versioned
 * ConfigDataStatusResponse and to the message that wraps it.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.COI;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.COI
{
	public static class ConfigDataStatusResponseMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// ParentContainer and Ep2Extensions are left unset by this map, and the two status
			// members are filled from differently named source members.
			mapperCfg.CreateMap<ConfigDataResponse, ConfigDataStatusResponse>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.AcquirerInitServerDataStatus, opt => opt.MapFrom(c => c.AcquirerInitServerData))
				.ForMember(x => x.TerminalConfigDataStatus, opt => opt.MapFrom(c => c.TerminalConfigData));

			mapperCfg.CreateMap<ConfigDataResponse, ConfigDataStatusResponseMessage>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ConfigDataStatusResponse, opt => opt.MapFrom(c => c));
		}
	}
}
