/*
 * Registers AutoMapper maps in both directions between V720.DefaultAuthorisationAmount and
 * UV.DefaultAuthorisationAmount.
 */
using AutoMapper;
using AutoMapper.Configuration;

using V720 = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using UV = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class DefaultAuthorisationAmountMapping
    {

        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The map from versioned to unversioned uses name matching only and excludes no
            // members.
            mapperCfg.CreateMap<V720.DefaultAuthorisationAmount, UV.DefaultAuthorisationAmount>();

            // Ep2Extensions and ParentContainer are ignored, so mapping an unversioned amount
            // never sets them on the versioned object.
            mapperCfg.CreateMap<UV.DefaultAuthorisationAmount, V720.DefaultAuthorisationAmount>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
