/*
 * Registers both directions of mapping between the 0720 versioned and unversioned
 * AcquirerContactAddress. Both maps rely on AutoMapper's same-name member matching.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    /// <summary>
    /// Mapping Profile for  <see cref="Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AcquirerContactAddress"/>
    /// </summary>
    public static class AcquirerContactAddrMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // No members are configured here, so only same-named members are copied into the
            // unversioned type.
            mapperCfg.CreateMap<Versioned._0720.Container.AcquirerContactAddress, Unversioned.Container.AcquirerContactAddress>();

            // Circular Reference - ParentContainer and Ep2Extensions not mapped
            mapperCfg.CreateMap<Unversioned.Container.AcquirerContactAddress, Versioned._0720.Container.AcquirerContactAddress>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                ;
        }
    }
}
