/*
 * Registers AutoMapper maps in both directions between the _0620 and unversioned
 * CardProfileTableData on a configuration expression, before any mapper is built from it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using ContainerModel = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class CardProfileTableDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0620.Container.CardProfileTableData, ContainerModel.CardProfileTableData>();
            
            // Ep2Extensions and ParentContainer are ignored, so mapping leaves them as the
            // destination holds them and validation will not flag them.
            mapperCfg.CreateMap<ContainerModel.CardProfileTableData, _0620.Container.CardProfileTableData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
