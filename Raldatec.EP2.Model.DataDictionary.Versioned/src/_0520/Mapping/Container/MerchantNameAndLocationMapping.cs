/*
 * Adds the pair of AutoMapper maps that convert MerchantNameAndLocation between its _0520 and
 * unversioned forms by matching member names.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class MerchantNameAndLocationMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			mapperCfg.CreateMap<_0520.Container.MerchantNameAndLocation, Unversioned.Container.MerchantNameAndLocation>();			

			// Without these two Ignore calls, validating the configuration would flag
			// ParentContainer and Ep2Extensions as destination members with no source.
			mapperCfg.CreateMap<Unversioned.Container.MerchantNameAndLocation, _0520.Container.MerchantNameAndLocation>()						
						.ForMember(x => x.ParentContainer, opt => opt.Ignore())
						.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())						
						;
        }
    }
}
