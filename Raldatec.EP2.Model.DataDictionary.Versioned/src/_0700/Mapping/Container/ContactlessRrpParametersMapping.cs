/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned
 * ContactlessRrpParameters. Call it on the configuration before a mapper is built from it.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    /// <summary>
    /// Mapping for an unversioned <see cref="Unversioned.Container.ContactlessRrpParameters"/> representation to
    /// a versioned one.
    /// </summary>
    public static class ContactlessRrpParametersMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			mapperCfg.CreateMap<ContactlessRrpParameters, Unversioned.Container.ContactlessRrpParameters>();
			// Ep2Extensions and ParentContainer are ignored in this direction, so they stay
			// untouched rather than mapped.
			mapperCfg.CreateMap<Unversioned.Container.ContactlessRrpParameters, ContactlessRrpParameters>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());
		}
	}
}
