/*
 * Registers the AutoMapper maps in both directions between the 0510 and unversioned
 * DefaultAuthorisationAmount containers.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class DefaultAuthorisationAmountMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Pure name matching, so every member the unversioned type needs must have the same
            // name here.
            mapperCfg.CreateMap<VersionedContainer.DefaultAuthorisationAmount, UnversionedContainer.DefaultAuthorisationAmount>();

            // The mapper skips Ep2Extensions and ParentContainer, so mapping leaves the
            // destination's values for them in place.
            mapperCfg.CreateMap<UnversionedContainer.DefaultAuthorisationAmount, VersionedContainer.DefaultAuthorisationAmount>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
