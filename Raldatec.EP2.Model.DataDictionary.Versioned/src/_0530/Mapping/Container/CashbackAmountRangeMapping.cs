/*
 * Registers AutoMapper maps in both directions between the versioned and unversioned cashback
 * amount range containers, matching members by name.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    public static class CashbackAmountRangeMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0530.Container.CashbackAmountRange, Model.DataDictionary.Unversioned.Container.CashbackAmountRange>();

            // Ep2Extensions and ParentContainer are ignored on the way back, so AutoMapper leaves
            // them unassigned and does not report them as unmapped.
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Container.CashbackAmountRange, Model.DataDictionary.Versioned._0530.Container.CashbackAmountRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
