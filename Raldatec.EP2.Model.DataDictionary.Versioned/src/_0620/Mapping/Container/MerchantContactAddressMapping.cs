/*
 * Adds paired AutoMapper maps between the 0620 and unversioned MerchantContactAddress containers.
 * Members are matched by name in both directions.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class MerchantContactAddressMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0620.Container.MerchantContactAddress, Unversioned.Container.MerchantContactAddress>()
                ;

            // ParentContainer and Ep2Extensions are ignored here, so this map never writes them on
            // the 0620 object.
            mapperCfg.CreateMap<Unversioned.Container.MerchantContactAddress, Versioned._0620.Container.MerchantContactAddress>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
