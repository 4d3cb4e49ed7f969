/*
 * Registers AutoMapper maps in both directions between the 0600 and unversioned acquirer contact
 * address containers, with members matched by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class AcquirerContactAddrMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<AcquirerContactAddress, Unversioned.Container.AcquirerContactAddress>();

            // ParentContainer and Ep2Extensions are left unset when mapping into the 0600 type
            // instead of being filled from the source.
            mapperCfg.CreateMap<Unversioned.Container.AcquirerContactAddress, AcquirerContactAddress>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
