/*
 * Registers AutoMapper maps in both directions between the 0520 and unversioned
 * CardProfileTableData containers; members match by name, and the maps only take effect once the
 * configuration they are added to is built.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class CardProfileTableDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0520.Container.CardProfileTableData, Unversioned.Container.CardProfileTableData>();
                     
            // Ep2Extensions and ParentContainer are skipped, so they keep whatever value the 0520
            // object already holds.
            mapperCfg.CreateMap<Unversioned.Container.CardProfileTableData, _0520.Container.CardProfileTableData>()
                     .ForMember(x => x.Ep2Extensions,
                                opt => opt.Ignore())
                     .ForMember(x => x.ParentContainer,
                                opt => opt.Ignore());
        }
    }
}
