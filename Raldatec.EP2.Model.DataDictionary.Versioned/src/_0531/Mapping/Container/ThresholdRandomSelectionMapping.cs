/*
 * Registers the two-way AutoMapper maps between the versioned and unversioned threshold random
 * selection containers.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System.Linq.Expressions;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class ThresholdRandomSelectionMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Members are copied purely by AutoMapper's name matching, with no custom member
            // configuration.
            mapperCfg.CreateMap<ThresholdRandomSelection, DataDictionary.Unversioned.Container.ThresholdRandomSelection>();

            // The two container bookkeeping members are ignored so that they stay unset after
            // mapping.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Container.ThresholdRandomSelection, ThresholdRandomSelection>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
