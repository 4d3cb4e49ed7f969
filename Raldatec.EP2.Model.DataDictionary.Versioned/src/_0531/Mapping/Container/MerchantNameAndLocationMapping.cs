/*
 * Adds the two AutoMapper maps between the 0531 MerchantNameAndLocation container and the
 * unversioned one, with members matched by name except the two ignored on the way back.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class MerchantNameAndLocationMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<MerchantNameAndLocation, Unversioned.Container.MerchantNameAndLocation>();

            // Ignoring ParentContainer and Ep2Extensions leaves them at their defaults on the
            // versioned object and keeps validation from flagging them.
            mapperCfg.CreateMap<Unversioned.Container.MerchantNameAndLocation, MerchantNameAndLocation>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
