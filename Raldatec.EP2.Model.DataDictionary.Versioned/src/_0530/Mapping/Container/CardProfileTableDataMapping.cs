/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned card profile
 * table data containers, matching members by name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    public static class CardProfileTableDataMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0530.Container.CardProfileTableData, Model.DataDictionary.Unversioned.Container.CardProfileTableData>();

            // Ep2Extensions and ParentContainer are ignored on the way back, so AutoMapper leaves
            // them unassigned and does not report them as unmapped.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Container.CardProfileTableData, Model.DataDictionary.Versioned._0530.Container.CardProfileTableData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
