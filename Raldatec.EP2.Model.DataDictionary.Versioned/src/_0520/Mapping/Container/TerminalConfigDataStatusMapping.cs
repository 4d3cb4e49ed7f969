/*
 * Registers an AutoMapper map from unversioned terminal configuration data to the versioned status
 * container. Matching members copy by convention, while the parent container, extensions and
 * last-change date stay unset.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using TerminalConfigData = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalConfigData;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
	public static class TerminalConfigDataStatusMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			mapperCfg.CreateMap<TerminalConfigData, TerminalConfigDataStatus>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.DataLastChangeDate, opt => opt.Ignore());
		}
	}
}
