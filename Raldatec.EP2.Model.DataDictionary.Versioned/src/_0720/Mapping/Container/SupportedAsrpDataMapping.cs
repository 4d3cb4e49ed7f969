/*
 * Registers AutoMapper maps in both directions between the 0720 versioned and unversioned
 * supported-ASRP data containers.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class SupportedAsrpDataMapping
    {
        public static void CreateMap(
            MapperConfigurationExpression mapperCfg
        )
        {
            // No member rules, so only members with matching names are copied.
            mapperCfg.CreateMap<Versioned._0720.Container.SupportedAsrpData, SupportedAsrpData>();

            // ParentContainer and Ep2Extensions are left unset on the versioned result.
            mapperCfg.CreateMap<SupportedAsrpData, Versioned._0720.Container.SupportedAsrpData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
