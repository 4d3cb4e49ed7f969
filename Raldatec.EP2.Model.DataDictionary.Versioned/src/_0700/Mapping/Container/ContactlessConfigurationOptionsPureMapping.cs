using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
	/// <summary>
	/// Mapping for an unversioned <see cref="Unversioned.Container.ContactlessConfigurationOptionsPure"/> representation to a versioned one.
	/// </summary>
	public static class ContactlessConfigurationOptionsPureMapping
	{
		/// <summary>
		/// Create all mappings for an unversioned <see cref="Unversioned.Container.ContactlessConfigurationOptionsPure"/> to a versioned one.
		/// </summary>
		/// <param name="mapperCfg">The mapper config to use.</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// The versioned-to-unversioned direction needs no member configuration. The reverse
			// direction ignores extensions and parent container, which have no unversioned source
			// and would otherwise fail configuration validation as unmapped members.
			mapperCfg.CreateMap<ContactlessConfigurationOptionsPure, Unversioned.Container.ContactlessConfigurationOptionsPure>();
			mapperCfg.CreateMap<Unversioned.Container.ContactlessConfigurationOptionsPure, ContactlessConfigurationOptionsPure>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());
		}
	}
}
