/*
 * Registers both directions of the AutoMapper mapping between the 0620 and unversioned
 * MerchantNameAndLocation containers. Same-named members are copied automatically.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class MerchantNameAndLocationMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0620.Container.MerchantNameAndLocation, Unversioned.Container.MerchantNameAndLocation>()
                ;

            // This map ignores ParentContainer and Ep2Extensions, so the 0620 result keeps
            // whatever values it already had for them.
            mapperCfg.CreateMap<Unversioned.Container.MerchantNameAndLocation, Versioned._0620.Container.MerchantNameAndLocation>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
