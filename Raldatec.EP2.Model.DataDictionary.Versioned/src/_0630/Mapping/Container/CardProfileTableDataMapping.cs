/*
 * Registers two AutoMapper maps on the given configuration expression, one each way between the
 * _0630 CardProfileTableData container and the Unversioned.Container type of the same name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
    using AutoMapper;
    using AutoMapper.Configuration;
    using u = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

    public static class CardProfileTableDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<CardProfileTableData, u.CardProfileTableData>();

            // Ep2Extensions and ParentContainer are skipped, so the map leaves them as they are on
            // the new destination.
            mapperCfg.CreateMap<u.CardProfileTableData, CardProfileTableData>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
