/*
 * Registers both AutoMapper directions between the 0600 and unversioned ThresholdRandomSelection.
 * The forward map uses same-name convention only. The reverse map ignores Ep2Extensions and
 * ParentContainer, so mapped objects come back without extensions or a parent link.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class ThresholdRandomSelectionMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ThresholdRandomSelection, DataDictionary.Unversioned.Container.ThresholdRandomSelection>();

            mapperCfg.CreateMap<DataDictionary.Unversioned.Container.ThresholdRandomSelection, ThresholdRandomSelection>()
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
