/*
 * Registers AutoMapper maps in both directions between the 0530 and unversioned acquirer contact
 * address containers.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container {
    public static class AcquirerContactAddrMapping {

        public static void CreateMap(MapperConfigurationExpression mapperCfg) {
            // No member rules, so every destination member is matched to a source member by name.
            mapperCfg.CreateMap<_0530.Container.AcquirerContactAddress, Unversioned.Container.AcquirerContactAddress> ();

            // ParentContainer and Ep2Extensions are excluded from the reverse map and are not
            // filled from the unversioned address.
            mapperCfg.CreateMap<Unversioned.Container.AcquirerContactAddress, _0530.Container.AcquirerContactAddress>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;
        }

    }
}
