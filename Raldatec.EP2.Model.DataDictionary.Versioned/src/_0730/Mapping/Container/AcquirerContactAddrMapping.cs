/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned
 * AcquirerContactAddress. Members are matched by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Ep2Container = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class AcquirerContactAddrMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Ep2Container.AcquirerContactAddress, AcquirerContactAddress>();

            // ParentContainer and Ep2Extensions are ignored, so these two members stay unset after
            // mapping.
            mapperCfg.CreateMap<AcquirerContactAddress, Ep2Container.AcquirerContactAddress>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
