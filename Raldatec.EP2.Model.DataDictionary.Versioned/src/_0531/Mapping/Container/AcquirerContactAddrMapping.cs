/*
 * Registers AutoMapper maps in both directions between the 0531 versioned AcquirerContactAddress
 * container and the unversioned one.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class AcquirerContactAddrMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Members are paired only by matching names, with no per-member rules in this
            // direction.
            mapperCfg.CreateMap<_0531.Container.AcquirerContactAddress, AcquirerContactAddress>();

            // Only this direction lists ignores, since ParentContainer and Ep2Extensions exist
            // only on the versioned container.
            mapperCfg.CreateMap<AcquirerContactAddress, _0531.Container.AcquirerContactAddress>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore()) // ignored because back pointer
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore()) // ignored because no extensions in object model
				;
        }
    }
}
