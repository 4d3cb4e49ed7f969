/*
 * Registers maps in both directions for the acquirer contact address between the unversioned and
 * 0620 containers, matching members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class AcquirerContactAddrMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // No members are configured here, so AutoMapper fills every member by matching names.
            mapperCfg.CreateMap<Versioned._0620.Container.AcquirerContactAddress, Unversioned.Container.AcquirerContactAddress>();

			// ParentContainer and Ep2Extensions are ignored, so this map does not set them.
			mapperCfg.CreateMap<Unversioned.Container.AcquirerContactAddress, Versioned._0620.Container.AcquirerContactAddress>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				;
        }
	}
}
