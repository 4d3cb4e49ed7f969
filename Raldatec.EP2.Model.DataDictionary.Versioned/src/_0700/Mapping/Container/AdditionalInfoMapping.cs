/*
 * Registers a two-way map between the 7.00 AdditionalInfo container and the unversioned
 * AdditionalInfo, relying on same-name member matching.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class AdditionalInfoMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0700.Container.AdditionalInfo, AdditionalInfo>();
            // ParentContainer and Ep2Extensions are ignored, so mapping into the 7.00 container
            // leaves them unset.
            mapperCfg.CreateMap<AdditionalInfo, Versioned._0700.Container.AdditionalInfo>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
