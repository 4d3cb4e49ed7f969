/*
 * Registers an AutoMapper map from the unversioned TerminalConfigData container to the versioned
 * TerminalConfigDataStatus type, matching members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
	public static class TerminalConfigDataStatusMapping
	{
		/// <summary>
		/// Must run before the configuration is built into a mapper.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// The three ignored destination members are not filled from the source.
			mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Container.TerminalConfigData, Model.DataDictionary.Versioned._0510.Container.TerminalConfigDataStatus>()
			.ForMember(x => x.ParentContainer, opt => opt.Ignore())
			.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
			.ForMember(x => x.DataLastChangeDate, opt => opt.Ignore());
		}
	}
}
