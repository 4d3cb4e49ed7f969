/*
 * Registers AutoMapper maps in both directions between the _0501 versioned and unversioned
 * DefaultAuthorisationAmount, copying members whose names match.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class DefaultAuthorisationAmountMapping
    {
        public static void CreateMap( MapperConfigurationExpression mapperCfg )
        {
            mapperCfg.CreateMap<Versioned._0501.Container.DefaultAuthorisationAmount, Unversioned.Container.DefaultAuthorisationAmount>();

            // The versioned target's ParentContainer and Ep2Extensions are skipped rather than
            // copied from the unversioned source, and AutoMapper's configuration check does not
            // report them as unmapped.
            mapperCfg.CreateMap<Unversioned.Container.DefaultAuthorisationAmount, Versioned._0501.Container.DefaultAuthorisationAmount>()
                     .ForMember(x => x.ParentContainer, opt => opt.Ignore()) // An internal EP2 reference
                     .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
