/*
 * Registers the two-way AutoMapper map between the version 0600 and the unversioned
 * DefaultAuthorisationAmount containers on the caller's configuration expression.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class DefaultAuthorisationAmountMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned uses name matching only, with no member options.
            mapperCfg
                .CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container.DefaultAuthorisationAmount,
                    Raldatec.EP2.Model.DataDictionary.Unversioned.Container.DefaultAuthorisationAmount>();

            // Ep2Extensions and ParentContainer are ignored, so callers must set them themselves
            // if they need them.
            mapperCfg
                .CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.DefaultAuthorisationAmount,
                    Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container.DefaultAuthorisationAmount>()
                .ForMember(x => x.Ep2Extensions,
                        opt => opt.Ignore())
                .ForMember(x => x.ParentContainer,
                        opt => opt.Ignore());
        }
    }
}
