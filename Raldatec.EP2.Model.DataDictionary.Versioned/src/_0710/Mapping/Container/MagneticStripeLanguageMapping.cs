/*
 * Registers name-matched AutoMapper maps in both directions between the 0710 and unversioned
 * MagneticStripeLanguage containers.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class MagneticStripeLanguageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0710.Container.MagneticStripeLanguage, Unversioned.Container.MagneticStripeLanguage>();
            // The reverse map never writes Ep2Extensions or ParentContainer; they stay at
            // construction defaults and are excluded from unmapped-member validation.
            mapperCfg.CreateMap<Unversioned.Container.MagneticStripeLanguage, _0710.Container.MagneticStripeLanguage>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
