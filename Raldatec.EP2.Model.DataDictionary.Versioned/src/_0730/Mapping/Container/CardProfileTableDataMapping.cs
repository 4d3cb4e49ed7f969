using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    /// <summary>
    /// Registers both directions of the 0730 card profile table mapping, so a round trip between
    /// protocol and neutral model needs only this one call.
    /// </summary>
    public static class CardProfileTableDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Forward map relies on AutoMapper's name matching; any unmatched destination member
            // fails configuration validation.
            mapperCfg.CreateMap<_0730.Container.CardProfileTableData, Unversioned.Container.CardProfileTableData>();

            // Reverse map:
            // - Map Ep2Extensions and ParentContainer to null because these properties are not set in the source
            mapperCfg.CreateMap<Unversioned.Container.CardProfileTableData, _0730.Container.CardProfileTableData>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
