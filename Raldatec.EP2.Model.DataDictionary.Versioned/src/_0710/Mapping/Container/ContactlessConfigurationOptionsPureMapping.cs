/*
 * Adds both AutoMapper directions between the _0710 and unversioned
 * ContactlessConfigurationOptionsPure types to the shared configuration expression; these maps
 * take effect only once that expression is turned into a mapper configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
	public static class ContactlessConfigurationOptionsPureMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// The forward direction relies on name-based member matching and has no explicit
			// member rules.
			var mapping = mapperCfg
				.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.ContactlessConfigurationOptionsPure, Raldatec.EP2.Model.DataDictionary.Unversioned.Container.ContactlessConfigurationOptionsPure>();

			var rev = mapperCfg
				.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.ContactlessConfigurationOptionsPure, Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.ContactlessConfigurationOptionsPure>()
				.ForMember(
					x => x.Ep2Extensions,
					opt => opt.Ignore())
				.ForMember(
					x => x.ParentContainer,
					opt => opt.Ignore());
		}
	}
}
