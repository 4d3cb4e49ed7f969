/*
 * Registers AutoMapper maps in both directions between the versioned DefaultAuthorisationAmount
 * container and its unversioned counterpart, copying same-named members.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class DefaultAuthorisationAmountMapping
    {
        /// <summary>
        /// Only the map toward the versioned type needs exclusions, because ParentContainer and
        /// Ep2Extensions have no source member and would otherwise fail configuration validation.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned -> Unversioned
            mapperCfg
                .CreateMap<DefaultAuthorisationAmount, Unversioned.Container.DefaultAuthorisationAmount>();

            // Unversioned -> Versioned
            mapperCfg
                .CreateMap<Unversioned.Container.DefaultAuthorisationAmount, DefaultAuthorisationAmount>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
