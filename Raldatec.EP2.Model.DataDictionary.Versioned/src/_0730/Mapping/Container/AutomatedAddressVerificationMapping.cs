/*
 * Adds the same pair of two-way AutoMapper maps for AutomatedAddressVerification, linking the 0730
 * version and the unversioned base type on a shared configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using AVA_0730 = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.AutomatedAddressVerification;
using AVA_Base = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AutomatedAddressVerification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class AutomatedAddressVerificationMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Only this base-to-0730 direction ignores ParentContainer and Ep2Extensions, which
            // leaves those members unset by the mapping.
            mapperCfg.CreateMap<AVA_Base, AVA_0730>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            // This reverse map has no member settings, so it relies entirely on name matching.
            mapperCfg.CreateMap<AVA_0730, AVA_Base>();
        }
    }
}
