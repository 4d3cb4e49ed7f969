/*
 * Adds two-way AutoMapper maps between the _0501 versioned and unversioned
 * MerchantNameAndLocation, matching members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class MerchantNameAndLocationMapping
    {
        public static void CreateMap( MapperConfigurationExpression mapperCfg )
        {
            mapperCfg.CreateMap<Versioned._0501.Container.MerchantNameAndLocation, Unversioned.Container.MerchantNameAndLocation>();

            // The versioned target's ParentContainer and Ep2Extensions are excluded, so mapping
            // leaves them as the new object was constructed.
            mapperCfg.CreateMap<Unversioned.Container.MerchantNameAndLocation, Versioned._0501.Container.MerchantNameAndLocation>()
                     .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                     .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
