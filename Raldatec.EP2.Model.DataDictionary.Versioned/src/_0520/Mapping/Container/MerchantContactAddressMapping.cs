/*
 * Registers AutoMapper maps in both directions between the _0520 and unversioned
 * MerchantContactAddress containers, copying members whose names match.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class MerchantContactAddressMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			// Extra source members with no matching destination member are simply not read, so
			// this direction needs no exclusions.
			mapperCfg.CreateMap<_0520.Container.MerchantContactAddress, Unversioned.Container.MerchantContactAddress>();			

			// ParentContainer and Ep2Extensions are not filled from the unversioned object, so
			// callers must set them afterwards if they are needed.
			mapperCfg.CreateMap<Unversioned.Container.MerchantContactAddress, _0520.Container.MerchantContactAddress>()						
						.ForMember(x => x.ParentContainer, opt => opt.Ignore())
						.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())						
						;
        }
    }
}
