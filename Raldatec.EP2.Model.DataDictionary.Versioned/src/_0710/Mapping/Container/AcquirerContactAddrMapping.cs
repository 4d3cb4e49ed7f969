/*
 * Registers AutoMapper maps both ways for the acquirer contact address, matching members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class AcquirerContactAddrMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0710.Container.AcquirerContactAddress, Unversioned.Container.AcquirerContactAddress>();

            // The 0710 copy's parent container and extensions are ignored, so the mapper leaves
            // them unset.
            mapperCfg.CreateMap<Unversioned.Container.AcquirerContactAddress, _0710.Container.AcquirerContactAddress>()
              .ForMember(x => x.ParentContainer, opt => opt.Ignore())
              .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
