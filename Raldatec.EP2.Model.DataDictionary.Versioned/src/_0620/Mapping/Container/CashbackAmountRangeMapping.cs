/*
 * Adds two-way AutoMapper maps between the _0620 and unversioned CashbackAmountRange, matching
 * members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using ContainerModel = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class CashbackAmountRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The forward map needs no member options because every destination member is left to
            // name matching.
            mapperCfg.CreateMap<_0620.Container.CashbackAmountRange, ContainerModel.CashbackAmountRange>();
            
            // Ignoring Ep2Extensions and ParentContainer leaves them untouched on the target and
            // keeps them out of any unmapped-member check.
            mapperCfg.CreateMap<ContainerModel.CashbackAmountRange, _0620.Container.CashbackAmountRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
