/*
 * Registers AutoMapper maps both ways between the 0710 and unversioned MagStripeRange containers,
 * matching members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class MagStripeRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0710.Container.MagStripeRange, Unversioned.Container.MagStripeRange>();
            // Ep2Extensions and ParentContainer are skipped, so they keep the new object's
            // defaults and configuration validation won't flag them.
            mapperCfg.CreateMap<Unversioned.Container.MagStripeRange, _0710.Container.MagStripeRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
