/*
 * Registers name-matched AutoMapper maps in both directions between the 0520 and unversioned
 * DefaultAuthorisationAmount containers.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class DefaultAuthorisationAmountMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0520.Container.DefaultAuthorisationAmount, Unversioned.Container.DefaultAuthorisationAmount>();

            // Ep2Extensions and ParentContainer are left untouched when filling the 0520 object,
            // so validation does not flag them as unmapped.
            mapperCfg.CreateMap<Unversioned.Container.DefaultAuthorisationAmount, _0520.Container.DefaultAuthorisationAmount>()
                     .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
