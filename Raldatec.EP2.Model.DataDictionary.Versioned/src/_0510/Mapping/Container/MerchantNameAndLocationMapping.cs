/*
 * Adds two-way AutoMapper maps between the 0510 versioned and unversioned MerchantNameAndLocation
 * containers on the configuration expression passed in by the caller.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class MerchantNameAndLocationMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0510.Container.MerchantNameAndLocation, Unversioned.Container.MerchantNameAndLocation>();
            // Mapping back to 0510 skips ParentContainer and Ep2Extensions, so those members of
            // the target object stay as they were.
            mapperCfg.CreateMap<Unversioned.Container.MerchantNameAndLocation, Versioned._0510.Container.MerchantNameAndLocation>()
            .ForMember(x => x.ParentContainer, opt => opt.Ignore())
            .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
