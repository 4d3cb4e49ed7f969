/*
 * Registers two-way AutoMapper maps for MerchantNameAndLocation between the 0710 and unversioned
 * containers, copying same-named members.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class MerchantNameAndLocationMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0710.Container.MerchantNameAndLocation, Unversioned.Container.MerchantNameAndLocation>();
            // Mapping back to 0710 writes none of ParentContainer, Ep2Extensions or Country, so
            // all three keep the object's construction defaults and pass validation.
            mapperCfg.CreateMap<Unversioned.Container.MerchantNameAndLocation, _0710.Container.MerchantNameAndLocation>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.Country, opt => opt.Ignore());
        }
    }
}
