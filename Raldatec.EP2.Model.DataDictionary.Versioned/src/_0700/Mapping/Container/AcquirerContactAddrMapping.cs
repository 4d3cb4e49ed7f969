/*
 * Registers a two-way AutoMapper map between the 7.00 AcquirerContactAddress container and the
 * unversioned AcquirerContactAddress, with members matched by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class AcquirerContactAddrMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0700.Container.AcquirerContactAddress, AcquirerContactAddress>();
            // Mapping into the 7.00 type ignores ParentContainer and Ep2Extensions, so the result
            // leaves them unset.
            mapperCfg.CreateMap<AcquirerContactAddress, Versioned._0700.Container.AcquirerContactAddress>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
