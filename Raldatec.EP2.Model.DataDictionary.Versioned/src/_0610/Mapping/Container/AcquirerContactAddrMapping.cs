/*
 * Registers AutoMapper maps in both directions between the 0610 and unversioned acquirer contact
 * address containers, matching members by name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using AutoMapper;
    using AutoMapper.Configuration;
    using V610 = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

    public static class AcquirerContactAddrMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<V610.AcquirerContactAddress, Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AcquirerContactAddress>();
            // Toward 0610, ParentContainer and Ep2Extensions are ignored, so neither is filled
            // from the unversioned source.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AcquirerContactAddress, V610.AcquirerContactAddress>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
